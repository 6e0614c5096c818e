/*
 * Runs a map-selection screen with nine map buttons; each instance's btn_type names the map it
 * stands for, and releasing the mouse on it handles that map. An unlocked map gets highlighted,
 * its instruction image is shown, and its number is stored under the PlayerPrefs key CurrentMap. A
 * locked map shows its instructions but hides the play button and leaves CurrentMap unchanged.
 * Start runs once per instance: it marks map 1 available and selected, then hides the lock overlay
 * of each map whose Map_N_Available key equals 1. Instances share state only through PlayerPrefs
 * and the scene objects they reference. Each click rewrites all nine buttons, so every instance
 * needs every map reference assigned.
 */
using UnityEngine;

[System.Serializable]
public class MapSelection : MonoBehaviour {

	/// <summary>
	/// Set in the Inspector and compared by exact, case-sensitive equality against Map_1 to Map_9
	/// in action_perform_on_btns; any other value, including null or empty, makes a click do
	/// nothing.
	/// </summary>
	public string btn_type;

	/*For image*/
	//For Map 1
	public GameObject Map_1;
	/// <summary>
	/// Normal texture for map 1's button; every click that does not select map 1 writes it back,
	/// which is how an earlier highlight gets cleared.
	/// </summary>
	public Texture Map_1_img;
	/// <summary>
	/// Highlight texture, applied to map 1's button only when map 1 is the map just selected.
	/// </summary>
	public Texture Map_1_img_click;
	public Texture Map_1_Details;
	//For Map 2
	public GameObject Map_2;
	public Texture Map_2_img;
	public Texture Map_2_img_click;
	public Texture Map_2_Details;
	/// <summary>
	/// CheckLockedLevels deactivates this overlay when Map_2_Available is 1, and nothing in this
	/// script activates it again, so its starting state comes from the scene.
	/// </summary>
	public GameObject Map_2_Lock;
	//For Map 3
	public GameObject Map_3;
	public Texture Map_3_img;
	public Texture Map_3_img_click;
	public Texture Map_3_Details;
	public GameObject Map_3_Lock;
	//For Map 4
	public GameObject Map_4;
	public Texture Map_4_img;
	public Texture Map_4_img_click;
	public Texture Map_4_Details;
	public GameObject Map_4_Lock;
	//For Map 5
	public GameObject Map_5;
	public Texture Map_5_img;
	public Texture Map_5_img_click;
	public Texture Map_5_Details;
	public GameObject Map_5_Lock;
	//For Map 6
	public GameObject Map_6;
	public Texture Map_6_img;
	public Texture Map_6_img_click;
	public Texture Map_6_Details;
	public GameObject Map_6_Lock;
	//For Map 7
	public GameObject Map_7;
	public Texture Map_7_img;
	public Texture Map_7_img_click;
	public Texture Map_7_Details;
	public GameObject Map_7_Lock;
	//For Map 8
	public GameObject Map_8;
	public Texture Map_8_img;
	public Texture Map_8_img_click;
	public Texture Map_8_Details;
	public GameObject Map_8_Lock;
	//For Map 9
	public GameObject Map_9;
	public Texture Map_9_img;
	public Texture Map_9_img_click;
	public Texture Map_9_Details;
	public GameObject Map_9_Lock;




	/// <summary>
	/// Shows the instructions of the map last clicked, locked or not; its texture comes from
	/// Map_Instructions at index map number minus one.
	/// </summary>
	public GameObject instructionDetails;
	public Texture Coming_Soon;

	//BTN_play
	public GameObject btnPlay;

	/*sound button*/
	public GameObject sound;

	/*Instruction Image Array*/
	public Texture[] Map_Instructions;

	/*Loading*/
	public GameObject loading;


	/*Start*/
	public virtual void Start ()
	{
		// Sound visibility is settled first; it reads only the Music key and does not depend on
		// the map keys written below.
		SoundPlay ();
		// Written on every Start, so map 1 counts as unlocked even on a first run when no keys
		// exist yet; the Map_1 branch of action_perform_on_btns does not read this key.
		PlayerPrefs.SetInt ("Map_1_Available", 1);
		// Resets the selection to map 1 each time the scene starts, so a choice from an earlier
		// visit is not carried over; several instances all write the same value, so their order
		// does not matter.
		PlayerPrefs.SetInt ("CurrentMap", 1);
		// Shows map 1's instructions (index 0) to match the reset selection; Map_Instructions
		// needs at least one entry and instructionDetails a GUITexture, or this throws before the
		// lock check runs.
		instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [0];
		// Play is offered for the default map, which was just marked available.
		btnPlay.SetActive (true);


		// Runs last, after the map 1 key is written; it only hides locks, so a map not yet
		// unlocked keeps whatever lock state the scene gives it.
		CheckLockedLevels ();
	}

	/// <summary>
	/// Shows or hides the sound object from the stored Music value.
	/// </summary>
	public virtual void SoundPlay ()
	{
		// GetInt returns 0 for a missing key, so with no stored Music value the sound object is
		// shown; any other value, such as 1 or -1, hides it.
		if (PlayerPrefs.GetInt ("Music") == 0) //On
			sound.SetActive (true);
		else //off
		    sound.SetActive (false);
	}

	/// <summary>
	/// Hides the lock overlay of each map from 2 to 9 whose Map_N_Available key is exactly 1. A
	/// missing key reads as 0 and leaves the lock as it is, and a value such as 2 is treated as
	/// locked too. The checks are independent, so unlocking map 5 without map 4 hides only map 5's
	/// lock. A lock field must be assigned for every check that can pass, because that check calls
	/// SetActive on it.
	/// </summary>
	public virtual void CheckLockedLevels ()
	{
		if (PlayerPrefs.GetInt ("Map_2_Available") == 1) {
			Map_2_Lock.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Map_3_Available") == 1) {
			Map_3_Lock.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Map_4_Available") == 1) {
			Map_4_Lock.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Map_5_Available") == 1) {
			Map_5_Lock.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Map_6_Available") == 1) {
			Map_6_Lock.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Map_7_Available") == 1) {
			Map_7_Lock.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Map_8_Available") == 1) {
			Map_8_Lock.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Map_9_Available") == 1) {
			Map_9_Lock.SetActive (false);
		}


	}

	/// <summary>
	/// Empty mouse hooks, virtual so a subclass can add hover or press feedback; selection runs
	/// only on release.
	/// </summary>
	public virtual void  OnMouseEnter ()
	{

	}

	public virtual void  OnMouseExit ()
	{

	}

	public virtual void  OnMouseDown ()
	{

	}

	/// <summary>
	/// Unity sends OnMouseUp to the object that got the press even if the pointer has moved off it,
	/// so dragging off a button before letting go still selects that map.
	/// </summary>
	public virtual void  OnMouseUp ()
	{
		action_perform_on_btns ();
	}

	/// <summary>
	/// Applies the selection for this instance's btn_type. Each map has its own if block, and since
	/// the nine strings differ, at most one block runs per click. An unlocked map N sets CurrentMap
	/// to N, shows Map_Instructions[N - 1], enables Play and gives button N its click texture,
	/// while the other eight get their normal one. Example: btn_type Map_4 with Map_4_Available
	/// equal to 1 stores 4, shows index 3 and highlights button 4.
	/// </summary>
	public virtual void action_perform_on_btns ()
	{

		// Map 1 has no availability check and no locked branch, so clicking it always selects it;
		// Start marks it available anyway.
		if (btn_type == "Map_1")
		{
	
			// Stores the choice in PlayerPrefs; in this script a click persists no other value.
			PlayerPrefs.SetInt ("CurrentMap", 1);
			// Activated on every click, so the instructions appear even when this object starts
			// inactive in the scene.
			instructionDetails.SetActive (true);
			btnPlay.SetActive (true);
			// Index 0 belongs to map 1, the same entry Start shows by default.
			instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [0];
			// The logged name shows which branch ran; locked branches log the same name with a
			// _Locked suffix.
			Debug.Log ("Map_1");
		
			// All nine buttons are rewritten rather than only the previous one, so no record of
			// the last highlight is needed; an unassigned Map_N reference makes the click throw
			// partway through, after CurrentMap is already stored.
			Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img_click;
			Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
			Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
			Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
			Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
			Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
			Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
			Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
			Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
		}
	
		/***********************MAP_2****************************************/
		if (btn_type == "Map_2") {
			// From map 2 onward the stored Map_N_Available key, not the lock overlay's visibility,
			// decides on each click whether the map can be selected.
			if (PlayerPrefs.GetInt ("Map_2_Available") == 1) {
				// Replaces the earlier choice, for example the 1 written by Start becomes 2.
				PlayerPrefs.SetInt ("CurrentMap", 2);
				instructionDetails.SetActive (true);
				btnPlay.SetActive (true);
				// The index is the map number minus one, so map 2 uses entry 1.
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [1];
				Debug.Log ("Map_2");
			
				// Button 1 and the other seven go back to normal and only button 2 gets its click
				// texture.
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img_click;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			} else {
				// Locked path: the instruction panel still switches to map 2's entry.
				instructionDetails.SetActive (true);
				// Play stays hidden until an unlocked map is clicked, even though CurrentMap still
				// holds the earlier unlocked choice.
				btnPlay.SetActive (false);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [1];
				Debug.Log ("Map_2_Locked");
			
				// Every button reverts to its normal texture, so the earlier highlight disappears
				// although CurrentMap was not changed; the screen then shows no selected button.
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			}
		}
		/***********************MAP_3****************************************/
		if (btn_type == "Map_3") {
			// Same pattern as map 2, with key Map_3_Available, stored value 3 and instruction
			// index 2.
			if (PlayerPrefs.GetInt ("Map_3_Available") == 1) {
				PlayerPrefs.SetInt ("CurrentMap", 3);
				instructionDetails.SetActive (true);
				btnPlay.SetActive (true);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [2];
				Debug.Log ("Map_3");
			
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img_click;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			} else {
				instructionDetails.SetActive (true);
				btnPlay.SetActive (false);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [2];
				Debug.Log ("Map_3_Locked");
			
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			}
		}
		/***********************MAP_4****************************************/
		if (btn_type == "Map_4") {
			// Map 4 uses key Map_4_Available, stores 4 and shows instruction index 3.
			if (PlayerPrefs.GetInt ("Map_4_Available") == 1) {
				PlayerPrefs.SetInt ("CurrentMap", 4);
				instructionDetails.SetActive (true);
				btnPlay.SetActive (true);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [3];
				Debug.Log ("Map_4");
			
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img_click;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			} else {
				instructionDetails.SetActive (true);
				btnPlay.SetActive (false);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [3];
				Debug.Log ("Map_4_Locked");
			
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			}
		}
	
		/***********************MAP_5****************************************/
		if (btn_type == "Map_5") {
			// Map 5 uses key Map_5_Available, stores 5 and shows instruction index 4.
			if (PlayerPrefs.GetInt ("Map_5_Available") == 1) {
				PlayerPrefs.SetInt ("CurrentMap", 5);
				instructionDetails.SetActive (true);
				btnPlay.SetActive (true);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [4];
				Debug.Log ("Map_5");

				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img_click;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			} else {
				instructionDetails.SetActive (true);
				btnPlay.SetActive (false);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [4];
				Debug.Log ("Map_5_Locked");
			
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			}
		}
	
		/***********************MAP_6****************************************/
		if (btn_type == "Map_6") {
			// Map 6 uses key Map_6_Available, stores 6 and shows instruction index 5.
			if (PlayerPrefs.GetInt ("Map_6_Available") == 1) {
				PlayerPrefs.SetInt ("CurrentMap", 6);
				instructionDetails.SetActive (true);
				btnPlay.SetActive (true);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [5];
				Debug.Log ("Map_6");
			
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img_click;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			} else {
				instructionDetails.SetActive (true);
				btnPlay.SetActive (false);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [5];
				Debug.Log ("Map_6_Locked");
			
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			}
		}
	
		/***********************MAP_7****************************************/
		if (btn_type == "Map_7") {
			// Map 7 uses key Map_7_Available, stores 7 and shows instruction index 6.
			if (PlayerPrefs.GetInt ("Map_7_Available") == 1) {
				PlayerPrefs.SetInt ("CurrentMap", 7);
				instructionDetails.SetActive (true);
				btnPlay.SetActive (true);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [6];
				Debug.Log ("Map_7");
	
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img_click;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			} else {
				instructionDetails.SetActive (true);
				btnPlay.SetActive (false);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [6];
				Debug.Log ("Map_7_Locked");
			
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			}
		}
	
		/***********************MAP_8****************************************/
		if (btn_type == "Map_8") {
			// Map 8 uses key Map_8_Available, stores 8 and shows instruction index 7.
			if (PlayerPrefs.GetInt ("Map_8_Available") == 1) {
				PlayerPrefs.SetInt ("CurrentMap", 8);
				instructionDetails.SetActive (true);
				btnPlay.SetActive (true);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [7];
				Debug.Log ("Map_8");
	
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img_click;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			} else {
				instructionDetails.SetActive (true);
				btnPlay.SetActive (false);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [7];
				Debug.Log ("Map_8_Locked");
			
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			}
		}
	
		/***********************MAP_9****************************************/
		if (btn_type == "Map_9") {
			// Map 9 reads the highest index this script uses, Map_Instructions[8], so the array
			// needs at least nine entries; with fewer, clicking map 9 throws
			// IndexOutOfRangeException whether it is locked or not.
			if (PlayerPrefs.GetInt ("Map_9_Available") == 1) {
				PlayerPrefs.SetInt ("CurrentMap", 9);
				instructionDetails.SetActive (true);
				btnPlay.SetActive (true);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [8];
				Debug.Log ("Map_9");
			
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				// Button 9 gets its click texture, written after the other eight are set to
				// normal.
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img_click;
			} else {
				instructionDetails.SetActive (true);
				btnPlay.SetActive (false);
				instructionDetails.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_Instructions [8];
				Debug.Log ("Map_9_Locked");
			
				// As in every locked branch, no button is highlighted and CurrentMap keeps its
				// previous value.
				Map_1.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_1_img;
				Map_2.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_2_img;
				Map_3.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_3_img;
				Map_4.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_4_img;
				Map_5.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_5_img;
				Map_6.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_6_img;
				Map_7.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_7_img;
				Map_8.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_8_img;
				Map_9.gameObject.GetComponent (typeof(GUITexture)).guiTexture.texture = Map_9_img;
			}
		}
	}
}
