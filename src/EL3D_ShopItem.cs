/*
 * Shop entry that hides itself at start if GameSaveLoad reports its PRODUCT_ID as bought, and
 * otherwise requests a purchase when a single touch or left click raycasts onto its own rigidbody.
 */
using UnityEngine;
using System;

[Serializable]
public partial class EL3D_ShopItem : MonoBehaviour
{
	public string PRODUCT_ID;
	public string PRODUCT_NAME_EN;
	public string PRODUCT_NAME_FR;
	public string PRODUCT_DESC_EN;
	public string PRODUCT_DESC_FR;
	int clicked;
	
	public EL3D_ShopItem ()
	{
		this.PRODUCT_ID = string.Empty;
		this.PRODUCT_NAME_EN = string.Empty;
		this.PRODUCT_NAME_FR = string.Empty;
		this.PRODUCT_DESC_EN = string.Empty;
		this.PRODUCT_DESC_FR = string.Empty;
	}
	
	public virtual void Start ()
	{
		if (GameSaveLoad.automaticItemPurchased (PRODUCT_ID)) {
			this.gameObject.SetActive (false);
		}
	}
	
	public virtual void Update ()
	{
		// The touch branch fires on every frame a single finger is down, not only when it first
		// lands.
		if (Input.touchCount == 1 || Input.GetMouseButtonDown (0)) {
			// clicked holds whole seconds and starts at 0, so purchases need more than 2 s since
			// load and more than 2 s since the last one.
			if (Time.timeSinceLevelLoad - clicked > 2) {
				RaycastHit hit;
				Vector3 position;
				if (Input.touchCount == 1) {
					position = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, 0);
				} else {
					position = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0);
				}
				var ray = Camera.main.ScreenPointToRay (position);
				if (Physics.Raycast (ray, out hit, Mathf.Infinity) && hit.rigidbody == this.rigidbody) {
					clicked = (int)(Time.timeSinceLevelLoad);
					GameSaveLoad.purchaseAutomaticItem (PRODUCT_ID);
					Debug.LogWarning ("Click buy on " + PRODUCT_ID);
				}
			}
		}
	}
}
