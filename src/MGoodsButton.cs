/*
 * Base for store item buttons: it holds CGoods data and declares abstract OnClick and BuyAction.
 */
using UnityEngine;

public abstract class MGoodsButton : MonoBehaviour {
	
	public CGoods goods;

	protected abstract void OnClick();

	public abstract bool BuyAction();
}
