/*
 * Cycles through a set of selectable objects, showing one at a time, tracks which are locked, and
 * hands the chosen one to Utility. Start restores the saved pick by matching object names against
 * PlayerPrefs and restores lock state from per-index keys. Switch wraps around the array.
 * SetSelection has Utility store a copy of the object, and Utility also saves its name.
 */
using UnityEngine;
using System;

public class Selector : MonoBehaviour {
	
	public static Selector instance;

	public int selectionId;

	public int currentSelection;
	
	[Serializable]
	public struct SelectionObject
	{
		public GameObject gameObject;
		public string name;
		[HideInInspector]
		public bool locked;
		public int creditCost;
	}
	
	[SerializeField]
	public SelectionObject[] objects;

	public int setObject;

	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {


		int selection = 0;
		string select = PlayerPrefs.GetString ("SelectedBall");


		for (int i = 0; i < objects.Length; i++) {

			objects[i].gameObject.SetActive(false);
			objects[i].gameObject.transform.localPosition = Vector3.zero;

			if(objects[i].gameObject.name.Equals(select))
			{
				selection = i;
			}

			// Index 0 is never locked; any other index stays locked until its PlayerPrefs key
			// holds a nonzero value, which CurrentSelectionUnlock sets to 1.
			if(i != 0 && PlayerPrefs.GetInt("SelectionObject"+i) == 0)
			{
				objects[i].locked = true;
			}
			else
			{
				objects[i].locked = false;
			}

		}

		SelectObject (selection);

		currentSelection = selection;

		// Pushes a selection only when Utility holds none, so an earlier pick is kept.
		if (Utility.instance.selectedObject == null)
			SetSelection ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SelectObject(int i)
	{

		// Hides the old object before moving the index, so currentSelection must already be a
		// valid index.
		objects [currentSelection].gameObject.SetActive (false);
		currentSelection = i;
		objects [currentSelection].gameObject.SetActive (true);

	}

	public bool IsCurrentSelectionLocked ()
	{
		return objects [currentSelection].locked;
	}

	public int CurrentSelectionCost ()
	{
		return objects [currentSelection].creditCost;
	}

	public string CurrentSelectionName ()
	{
		return objects [currentSelection].name;
	}

	public void CurrentSelectionUnlock ()
	{
		objects [currentSelection].locked = false;
		PlayerPrefs.SetInt ("SelectionObject" + currentSelection, 1);
	}

	public void Switch(int i)
	{

		// Wraps by one step: with 5 objects, index 4 plus 1 gives 0, and 0 minus 1 gives 4. A
		// larger step that overshoots snaps to the opposite end.
		int newSelect = currentSelection + i;

		if (newSelect >= objects.Length)
			newSelect = 0;

		else if (newSelect < 0)
			newSelect = objects.Length - 1;

		SelectObject (newSelect);
	}

	public void SetSelection()
	{
		Utility.instance.SetSelection (objects [currentSelection].gameObject);

		setObject = currentSelection;
	}
}
