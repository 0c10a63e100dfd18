/*
 * Builds a minimap from DF elements: a cropped background, one marker for each Place, and a car
 * marker. Each Update maps world x from -320 to 330 and z from 340 to -340 onto the crop texture
 * and slides the crop so the car's marker holds one spot. AddPlace and RemovePlace keep placeList
 * and listPlace aligned by index.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Place
{
	public Texture texture;
	/// <summary>
	/// Only the width and height of rect are used, to size and center the marker; objectName is
	/// looked up with GameObject.Find every frame.
	/// </summary>
	public Rect rect;
	public string objectName;

	public Place(Texture t, Rect r, string name)
	{
		texture = t;
		rect = r;
		objectName = name;
	}
}

/// <summary>
/// Scrolling minimap: the background crop follows the object named "DorvotroCar", and markers for
/// placeList objects move with the map.
/// </summary>
public class Minimap : MonoBehaviour {

	public Rect rect;
	public Rect rtCrop;
	public Texture txBGMinimap;
	public Texture txAcc;
	public Texture txQuest;

	public List<Place> placeList;

	DFElement eMinimap;
	DFElement eMyPosition;
	DFElement eQuestPosition;
	List<DFElement> listPlace;

	public DFElement GetElement()
	{
		return eMinimap;
	}

	public void AddPosition()
	{

	}

	public void Create()
	{
		eMinimap = new DFCropElement(DFGUI.LayOut.LeftTop, rect, rtCrop, txBGMinimap);

		listPlace = new List<DFElement>();
		for(int i = 0; i < placeList.Count; i++)
		{
			listPlace.Add(eMinimap.Add(new DFElement(DFGUI.LayOut.LeftTop, new Rect(0, 0, 30, 30), placeList[i].texture)));
		}

		// This first rect centers the marker on the minimap; Update replaces it every frame.
		eMyPosition = eMinimap.Add(new DFElement(DFGUI.LayOut.LeftTop, new Rect(rect.x + rect.width / 2 - 15, rect.y + rect.height / 2 - 15, 30, 30), txAcc));
	}

	Vector2 PositionOnMinimap(Vector3 pos)
	{
		Vector3 min = new Vector3(-320, 0, 340);
		Vector3 max = new Vector3(330, 0, -340);

		float width = rtCrop.width;
		float height = rtCrop.height;

		// World x -320 maps to 0 and z 340 maps to 0 at the top, so the point (5, 0, 0) lands at
		// half the width and half the height.
		float resultx = ((pos.x - min.x) / (max.x - min.x)) * width;
		float resulty= height - ((pos.z - max.z) / (min.z - max.z)) * height;

		return new Vector2(resultx, resulty);
	}

	void Start () {
		Create();
	}

	void OnGUI () {
		eMinimap.Draw();
	}

	// Update is called once per frame
	void Update () {

		GameObject g = GameObject.Find("DorvotroCar");
		if(g == null || eMinimap == null)
			return;

		Transform car = g.transform;

		Vector3 pos = car.position;

		Vector3 min = new Vector3(-320, 0, 340);
		Vector3 max = new Vector3(330, 0, -340);

		float width = rtCrop.width;
		float height = rtCrop.height;

		// For a rect 200 wide, a crop 512 wide and the car at x 5, mapX is 256 and resultx is -100
		// + 256 - 256 = -100.
		float resultx = -rect.width / 2 + width / 2 - ((pos.x - min.x) / (max.x - min.x)) * width;
		float resulty = -rect.height / 2 + height / 2 - (height - ((pos.z - max.z) / (min.z - max.z)) * height);

		(eMinimap as DFCropElement).ChangeCropRect(new Rect(resultx, resulty, rtCrop.width, rtCrop.height));
		eMyPosition.SetAngle(car.rotation.eulerAngles.y);
		Vector2 posMap = PositionOnMinimap(pos);
		// Adding posMap.x to resultx cancels the map position, so the car marker stays at
		// -rect.width / 2 + rtCrop.width / 2 - 15 (141 in that example) while the crop moves.
		eMyPosition.SetRect(new Rect(resultx + posMap.x - 15, resulty + posMap.y - 15, 30, 30));

		for(int i = 0; i < placeList.Count; i++)
		{
			// Each named object must exist in the scene every frame. Markers are centered on their
			// map point using the Place rect size.
			Vector2 posMap2 = PositionOnMinimap(GameObject.Find(placeList[i].objectName).transform.position);
			listPlace[i].SetRect(new Rect(posMap2.x + resultx - placeList[i].rect.width / 2, posMap2.y + resulty - placeList[i].rect.height / 2, placeList[i].rect.width, placeList[i].rect.height));
		}
	}

	public int AddPlace(Vector2 pos, string name)
	{
		listPlace.Add(eMinimap.Add(new DFElement(DFGUI.LayOut.LeftTop, new Rect(0, 0, 30, 30), txQuest)));
		placeList.Add(new Place(txQuest, new Rect(0, 0, 30, 30), name));

		// This is the count after adding, one more than the new marker's index.
		return listPlace.Count;
	}

	public void RemovePlace(string name)
	{
		// The marker goes with its Place, keeping listPlace[i] paired with placeList[i].
		for(int i = 0; i < placeList.Count; i++)
		{
			// Only the first Place with a matching name is removed.
			if(placeList[i].objectName == name)
			{
				placeList.RemoveAt(i);
				eMinimap.Remove(listPlace[i]);
				listPlace.RemoveAt(i);
				break;
			}
		}
	}
}
