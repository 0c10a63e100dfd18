/*
 * Holds one car's sale data (name, price, bonus and a price per colour) and changes the renderer's
 * material to paint the car, remembering the chosen index for GetColorIndex. Its drive cameras
 * start hidden and are switched on or off together by ShowDriveCamera and HideDriveCamera.
 */
using UnityEngine;

public class CarManager : MonoBehaviour {
	
	public string name;
	public int price;
	public float bonus;
	
	int colorIndex = 0;
	
	public Renderer render;
	
	public Material[] materials;
	public Color[] colors;
	public int[] colorPrice;
	
	public GameObject inCamera;
	public GameObject[] driveCameras;
	
	public int GetColorIndex() {
		return colorIndex;
	}
	
	public void ChangeColor(int index){
		print("ChangeColor : " + gameObject.name);
		
		// An index at or past the end of materials leaves both the material and the stored index
		// unchanged.
		if(materials.Length <= index)
			return;
		
		colorIndex = index;
		render.material = materials[index];
	}
	
	public void HideDriveCamera(){
		foreach(GameObject each in driveCameras){
			each.SetActive(false);	
		}
	}
	
	public void ShowDriveCamera(){
		foreach(GameObject each in driveCameras){
			each.SetActive(true);	
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		HideDriveCamera();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
