/*
 * Builds the vertical list of paint swatches. CreateItem destroys the old swatches and creates one
 * prefab per colour, placed 50 units lower each time, with its index, colour and price. prices
 * must be at least as long as colors.
 */
using UnityEngine;

public class PaintGUI : MonoBehaviour {
	
	public PaintItem[] item;
	
	public void HidePrice(int index){
		foreach(PaintItem each in item){
			each.ShowPrice(true);
		}
		// All prices are shown again first, so afterwards only the given index lacks a price tag.
		item[index].ShowPrice(false);
	}
	
	public void Select(int index){
		// An out-of-range index is ignored and keeps the current highlight.
		if(index < 0 || item.Length <= index){
			return;	
		}
		DeselectAll();
		
		item[index].ShowSelect(true);
	}
	
	public void CreateItem(Color[] colors, int[] prices){
		DestroyItem();
		
		item = new PaintItem[colors.Length];
		for(int i=0;i<colors.Length;i++){
			GameObject goItem = (GameObject)Instantiate(Resources.Load ("Prefabs/Sprite PaintItem"));
			goItem.transform.parent = transform;
			goItem.transform.localScale = new Vector3(1,1,1);
			goItem.transform.localPosition = new Vector3(0,-i*50,0);
			
			item[i] = goItem.GetComponent<PaintItem>();
			item[i].index = i;
			item[i].ChangeColor(colors[i]);
			item[i].ChangePrice(prices[i]);
		}
	}
	
	void DeselectAll(){
		foreach(PaintItem each in item){
			each.ShowSelect(false);
		}
	}
	
	void DestroyItem(){
		if(item==null){
			return;	
		}
		foreach(PaintItem each in item){
			Destroy(each.gameObject);
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
