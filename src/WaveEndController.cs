/*
 * Runs a wave-based level. WaveManager reads the saved map number as its static WaveNum, turns on
 * that wave's object, places the player and counts down the wave's time. When time runs out or
 * AllEnemiesDied runs, ActionToPerformAfterWaveOver stores the result in the static isWaveComplete
 * and swaps gameplay for the wave-end menu and its camera. WaveEndController reads both statics in
 * Start to lay out that menu and award cash, and instances with different btn_type load the next
 * map, restart, quit or go home. WaveIntro keeps enemies hidden until btnProceedToWave messages
 * Proceed, and Skidmarks turns a ring buffer of trail points into one quad mesh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class WaveEndController : MonoBehaviour
{
	/// <summary>
	/// Picks the branch of action_perform_on_btns that runs on release: "btn_Next", "btn_Restart",
	/// "btn_Quit" or "btn_Home"; any other value only resets the texture.
	/// </summary>
	public  String btn_type;
	public  GUITexture BtnGuiTexture;
	public  Texture2D normalBtnImage;
	public  Texture2D SelecterBtnImage;
	public  GameObject bg;
	public  Texture2D MissionBegin;
	public  Texture2D lvl_complete;
	public  Texture2D lvl_failed;
	public  GameObject btn_home;
	public  GameObject btn_next;
	public  GameObject btn_quit;
	public  GameObject btn_restart;
	public  GameObject WaveMessage;
	public  GameObject WaveMessageTxt;
	public  GameObject WaveNumber;
	public  GameObject WaveManagerObj;
	/// <summary>
	/// Indexed by WaveNum - 1, so entry 0 is the award for wave 1.
	/// </summary>
	public int[] CashToAdd;
	/// <summary>
	/// Must be true when Start runs for any cash to be awarded, and AddCashAfterLevel clears it so
	/// later calls change nothing.
	/// </summary>
	public  bool callOnce;
	private int WaveNum;
	private int TotalWaves;
	/// <summary>
	/// Start runs when WaveManager.SetObjects(false) first activates the menu, so the static wave
	/// number and result already describe the finished wave.
	/// </summary>
	public virtual  void  Start (){
		ShowEndText ();
		WaveNum = WaveManager.WaveNum;
		// Last zero-based index of Waves, e.g. five waves give 4; action_perform_on_btns compares
		// the one-based WaveNum against it.
		TotalWaves = ((WaveManager)WaveManagerObj.gameObject.GetComponent(typeof(WaveManager))).Waves.Length - 1;
		AddCashAfterLevel ();
		Updates ();
	}

	/// <summary>
	/// On a completed wave it adds CashToAdd[WaveNum - 1] to the saved "Cash", e.g. wave 2 with
	/// {100, 250} adds 250; a failed wave shows a zero score and adds nothing.
	/// </summary>
	public virtual  void  AddCashAfterLevel (){
		if (callOnce) 
        {
			if (WaveManager.isWaveComplete) 
            {
				WaveMessageTxt.SetActive (true);
				btn_next.SetActive (true);
				((GUIText)WaveMessageTxt.gameObject.GetComponent(typeof(GUIText))).guiText.text = "Score earned: " + CashToAdd [WaveNum - 1];
				Debug.Log ("added");
				// Read-modify-write of the saved total; a missing "Cash" key reads as 0.
				PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + CashToAdd [WaveNum - 1]);
			} 
            else 
            {
				WaveMessageTxt.SetActive (true);
				btn_next.SetActive (false);
                ((GUIText)WaveMessageTxt.gameObject.GetComponent(typeof(GUIText))).guiText.text = "Score earned: 0";
			}
			callOnce = false;
		}
	}

	public virtual  void  Updates (){
		WaveNum = WaveManager.WaveNum;
		// The coroutine's work runs at once up to its yield, and the two actions below skip
		// background and button changes when WaveNum is 0, so the mission-begin layout stays.
		if (WaveNum == 0) StartCoroutine (HideObjectsIfWaveZero ());
		if (WaveManager.isWaveComplete) 
        {
            OnCompleteAction();
		} 
        else 
        {
            OnFailedAction();
		}
	}

	public virtual IEnumerator HideObjectsIfWaveZero (){
        ((GUITexture)bg.gameObject.GetComponent(typeof(GUITexture))).guiTexture.texture = MissionBegin;
		btn_restart.SetActive (false);
		btn_home.SetActive (false);
		WaveNumber.SetActive (false);
		// Every change is made before this wait and nothing follows it.
		yield return new WaitForSeconds (1.0f);
	}

	public virtual  void  OnCompleteAction (){
		if (WaveNum != 0) 
        {
            ((GUITexture)bg.gameObject.GetComponent(typeof(GUITexture))).guiTexture.texture = lvl_complete;
			btn_restart.SetActive (true);
			btn_home.SetActive (true);
			WaveMessageTxt.SetActive (true);
		}
		ShowEndText ();
		// Next is shown on success even for wave 0.
		btn_next.SetActive (true);
	}

	public virtual  void  ShowEndText (){
		// Start calls this before WaveNum is set, so the wave comes from WaveManager.
		WaveMessage.SetActive (true);
		((GUIText)WaveNumber.gameObject.GetComponent(typeof(GUIText))).guiText.text = "Wave " + WaveManager.WaveNum;
	}

	public virtual  void  OnFailedAction (){
		if (WaveNum != 0) 
        {
            ((GUITexture)bg.gameObject.GetComponent(typeof(GUITexture))).guiTexture.texture = lvl_failed;
			btn_restart.SetActive (true);
			btn_home.SetActive (true);
		}
		// Next is hidden on failure in every case, wave 0 included.
		btn_next.SetActive (false);
	}

	public virtual  void  OnMouseEnter (){
		BtnGuiTexture.texture = SelecterBtnImage;
	}

	public virtual  void  OnMouseExit (){
		BtnGuiTexture.texture = normalBtnImage;
	}

	public virtual  void  OnMouseDown (){
		BtnGuiTexture.texture = SelecterBtnImage;
	}

	/// <summary>
	/// Unity sends OnMouseUp even when the pointer has left the collider after the press, so the
	/// action can run then too.
	/// </summary>
	public virtual  void  OnMouseUp (){
		action_perform_on_btns ();
		BtnGuiTexture.texture = normalBtnImage;
	}

	public virtual  void  action_perform_on_btns (){
		if (btn_type == "btn_Next") 
        {
			// Next does nothing unless a WaveManager exists in the loaded scene.
			if (FindObjectOfType(typeof(WaveManager)) != null) 
            {
				// With three waves TotalWaves is 2: finishing wave 2 saves CurrentMap 3 and
				// reloads "Map_1", whose WaveManager.Start reads it back as WaveNum; finishing
				// wave 3 saves 1 and opens "LevelSelection".
				if (WaveNum <= TotalWaves) 
                {
					PlayerPrefs.SetInt ("CurrentMap", WaveNum + 1);
					Application.LoadLevel ("Map_1");
				} 
                else 
                {
					PlayerPrefs.SetInt ("CurrentMap", 1);
					Application.LoadLevel ("LevelSelection");
				}
			}
		}

		if (btn_type == "btn_Restart") 
        {
			Application.LoadLevel (Application.loadedLevelName);
		}

		if (btn_type == "btn_Quit") 
        {
			Debug.Log ("Quit");
			Application.Quit ();
		}
        
        if (btn_type == "btn_Home")
        {
            // Set before the load so the Story scene sees it as false.
            GameStarter.showStory = false;  
            Application.LoadLevel("Story");
		}

	}

	public virtual  void  UnlockNextMap (){
		// Unlocks the map after the saved one, e.g. CurrentMap 3 writes "Map_4_Available" = 1.
		int next_map_number = PlayerPrefs.GetInt ("CurrentMap") + 1;
		PlayerPrefs.SetInt ("Map_" + next_map_number + "_Available", 1);
	}

	public virtual  void  Main (){
	}

}

[Serializable]
public class WaveIntro : MonoBehaviour
{
	public virtual  void  Start (){
		// Enemy children stay off until Proceed, leaving only the intro children visible.
		setEnemies (false);
	}

	public virtual  void  setEnemies ( bool val  ){
		Transform child;
		// A Transform enumerates only its direct children, so deeper descendants are left as they
		// are.
		System.Collections.IEnumerator iterator = UnityRuntimeServices.GetEnumerator (transform);
		while (iterator.MoveNext()) {
			child = ((Transform)iterator.Current);
			if (child.gameObject.tag == "Enemy") {
				child.gameObject.SetActive (val);
				UnityRuntimeServices.Update (iterator, child);
			}
		}
	}

	public virtual  void  setAllOtherFalse (){
		Transform child;
		System.Collections.IEnumerator iterator = UnityRuntimeServices.GetEnumerator (transform);
		while (iterator.MoveNext()) {
			child = ((Transform)iterator.Current);
			if (child.gameObject.tag != "Enemy") {
				child.gameObject.SetActive (false);
				UnityRuntimeServices.Update (iterator, child);
			}
		}
	}

	public virtual  void  Proceed (){
		// Order matters: intro children are hidden first, ancestors get "SetOnlyPlayingObjects"
		// with true (no error if none answers), and only then do enemies appear.
		setAllOtherFalse ();
		this.transform.SendMessageUpwards ("SetOnlyPlayingObjects", true, SendMessageOptions.DontRequireReceiver);
		setEnemies (true);
	}

	public virtual  void  Update (){
	}

	public virtual  void  Main (){
	}

}

[Serializable]
public class WaveManager : MonoBehaviour
{
    public GameObject[] gos;
	[System.NonSerialized]
	public static int WaveNum;
	public GameObject[] Waves;
	public String[] WaveEndMessages;
	public int[] NumEenemyWave;
	public int[] WaveTimes;
	public Texture[] WaveObjectives;
	public int[] WaveCheckPosts;
	private int postsDone;
	public int NumEnemyInWave;
	/// <summary>
	/// Lets Timer load WaveTimes once per wave; NextWave and DirectStartNextWave clear it.
	/// </summary>
	private bool isTimeRead;
	private float TimeOfWave;
	public float TimeBeforeStartWave = 7;
	public GameObject player;
	public GameObject playerCamera;
	public GameObject WaveEndMenu;
	public GameObject WaveEndCamera;
	public GameObject controls;
	public GameObject Hud;
	public Text CurrentEnemies;
	public Text TotalEnemies;
	public Text TimeObj;
	public Text CashObj;
	public Text WaveObjectiveText;
	public Text WavePostsCounter;
	public RawImage ObjectiveObj;
	[Tooltip("Player Positions according to each wave")]
	public Vector3[] PlayerPosition;
	public Vector3[] PlayerRotation;
	private bool spawnenable;
	/// <summary>
	/// Makes ActionToPerformAfterWaveOver act once per wave, since both Timer and AllEnemiesDied
	/// can start it.
	/// </summary>
	private bool isWaveOver;
	[System.NonSerialized]
	public static bool isWaveComplete;

	public virtual  void  Start (){
		spawnenable = true;
		// Must be set before the calls below, which all index per-wave arrays with it.
		WaveNum = PlayerPrefs.GetInt ("CurrentMap");
		SetNextObjective ();
		SetPostCounterInStart ();
		ChangePlayerPosition ();
		Waves [WaveNum - 1].SetActive (true);
	}

	public virtual  void  SetPostCounterInStart (){
		postsDone = 0;
		WavePostsCounter.text = "0/" + WaveCheckPosts [WaveNum - 1];
	}

	public virtual  void  ChangePlayerPosition (){
		player.gameObject.transform.localPosition = PlayerPosition [WaveNum - 1];
		player.gameObject.transform.eulerAngles = PlayerRotation [WaveNum - 1];
	}

	public virtual  void  Update (){
		// Once cleared, Timer stops running, so no further end-of-wave coroutine starts from here.
		if (spawnenable) 
        {
			if (WaveNum <= NumEenemyWave.Length) 
            {
			}
			DisplayEnemiesCountAndTimeAndCash ();
			Timer ();
		}
	}

	public virtual  void  DisplayEnemiesCountAndTimeAndCash (){
		CashObj.text = PlayerPrefs.GetInt ("Cash").ToString ();
	}

	public virtual  void  Timer (){
		// With WaveTimes[0] = 60 the first frame loads 60 and subtracts deltaTime; the "00" format
		// rounds, so 59.98 shows "60".
		if (!isTimeRead) TimeOfWave = WaveTimes [WaveNum - 1];
		isTimeRead = true;
		TimeOfWave -= Time.deltaTime;
		TimeObj.text = TimeOfWave.ToString ("00");
		// At zero the count is clamped, spawnenable stops later frames, and the wave ends as
		// failed.
		if (TimeOfWave <= 0) 
        {
            TimeOfWave = 0;
            spawnenable = false;
            StartCoroutine(ActionToPerformAfterWaveOver(false));
		}
	}

	public virtual  IEnumerator AllEnemiesDied (){
		// Cleared before the wait so Timer cannot start a failed ending during the half second.
		spawnenable = false;
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (ActionToPerformAfterWaveOver (true));
	}

	public virtual  void  EnableButton (){
		if (WaveNum <= Waves.Length - 1) 
        {
		}
	}

	/// <summary>
	/// isWaveComplete must be set before SetObjects(false) activates WaveEndMenu.
	/// WaveEndController.Start reads it at that moment. The next map is unlocked before the delay,
	/// only when the wave is complete.
	/// </summary>
	public virtual IEnumerator ActionToPerformAfterWaveOver ( bool waveStatus  ){
		if (isWaveOver) yield break;
		isWaveOver = true;
		if (waveStatus) UnlockNextMap ();
		yield return new WaitForSeconds (2);
		ShowAd ();
		isWaveComplete = waveStatus;
		spawnenable = false;
		Waves [WaveNum - 1].SetActive (false);
		SetObjects (false);
	}

	/// <summary>
	/// Advances and resets per-wave state, then SetObjects(true) brings back the player, camera,
	/// controls and HUD; NumEnemyInWave changes only while NumEenemyWave has an entry.
	/// </summary>
	public virtual  void  NextWave (){
		WaveNum += 1;
		if (WaveNum <= NumEenemyWave.Length) NumEnemyInWave = NumEenemyWave [WaveNum - 1];
		Waves [WaveNum - 1].SetActive (true);
		SetNextObjective ();
		SetPostCounterInStart ();
		isTimeRead = false;
		spawnenable = true;
		isWaveOver = false;
		SetObjects (true);
	}

	public virtual  void  DirectStartNextWave (){
		spawnenable = false;
		Waves [WaveNum - 1].SetActive (false);

		// With four waves, WaveNum 3 moves on to wave 4 here, while WaveNum 4 unlocks the next map
		// and opens level selection.
		if (WaveNum <= Waves.Length - 1) 
        {
            ((GUITexture)GameObject.Find("NextWave").GetComponent(typeof(GUITexture))).enabled = true;
			WaveNum += 1;
			if (WaveNum <= NumEenemyWave.Length) NumEnemyInWave = NumEenemyWave [WaveNum - 1];
			((HealthRefill)GetComponent(typeof(HealthRefill))).RefillChecker (WaveNum - 1);
			Waves [WaveNum - 1].SetActive (true);
			SetNextObjective ();
			SetPostCounterInStart ();
			isTimeRead = false;
			spawnenable = true;
			isWaveOver = false;
		} 
        else 
        {
			UnlockNextMap ();
			Application.LoadLevel ("LevelSelection");
		}

	}

	public virtual  void  ShowAd (){
		UnityAdsHelper.ShowAd ();
	}

	/// <summary>
	/// True shows gameplay, false the end menu; the end camera copies the player camera's pose
	/// either way, so the menu opens from the last gameplay view.
	/// </summary>
	public virtual  void  SetObjects ( bool val  ){
		player.SetActive (val);
		playerCamera.SetActive (val);
		WaveEndCamera.gameObject.transform.position = playerCamera.gameObject.transform.position;
		WaveEndCamera.gameObject.transform.rotation = playerCamera.gameObject.transform.rotation;
		WaveEndMenu.SetActive (!val);
		WaveEndCamera.SetActive (!val);
		controls.SetActive (val);
		Hud.SetActive (val);
	}

	public virtual  void  SetNextObjective (){
		WaveObjectiveText.text = WaveEndMessages [WaveNum - 1];
	}

	public virtual  void  SetPostCounterAfterCheckPost (){
		postsDone += 1;
		// With three posts, the first call shows "1/3".
		WavePostsCounter.text = postsDone + "/" + WaveCheckPosts [WaveNum - 1];
	}

	public virtual  void  UnlockNextMap (){
		int next_map_number = PlayerPrefs.GetInt ("CurrentMap") + 1;
		PlayerPrefs.SetInt ("Map_" + next_map_number + "_Available", 1);
	}

	public virtual  void  Main (){
	}

}

[Serializable]
public class btnProceedToWave : MonoBehaviour
{
	public  String btn_type;
	public virtual  void  Start (){
	}

	public virtual  void  Update (){
	}

	public virtual  void  OnMouseEnter (){
	}

	public virtual  void  OnMouseExit (){
	}

	public virtual  void  OnMouseDown (){
	}

	public virtual  void  OnMouseUp (){
		action_perform_on_btns ();
	}

	public virtual  void  action_perform_on_btns (){
		if (btn_type == "btn_proceed")
            this.transform.SendMessageUpwards("Proceed", SendMessageOptions.DontRequireReceiver);

    }

	public virtual  void  Main (){
	}
}

[Serializable]
public class markSection
{
	public Vector3 pos;
	public Vector3 normal;
	public Vector4 tangent;
	public Vector3 posl;
	public Vector3 posr;
	public float intensity;
	public int lastIndex;

	public markSection (){
		pos = Vector3.zero;
		normal = Vector3.zero;
		tangent = Vector4.zero;
		posl = Vector3.zero;
		posr = Vector3.zero;
	}

}

[Serializable]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class Skidmarks : MonoBehaviour
{
	/// <summary>
	/// Ring capacity; Awake sizes the buffer from it, so later changes do nothing.
	/// </summary>
	public int maxMarks = 1024;
	public float markWidth = 0.275f;
	public float groundOffset = 0.02f;
	public float minDistance = 0.1f;
	private int indexShift;
	private int numMarks;
	private markSection[] skidmarks;
	private bool updated;

	public virtual  void  Start (){
		// Mesh vertices are the world positions given to AddSkidMark, so the object sits at the
		// origin to draw them where they were recorded.
		if (transform.position != Vector3.zero) transform.position = Vector3.zero;
	}

	public virtual  void  Awake (){
		skidmarks = new markSection[maxMarks];
		for (int i = 0; i < maxMarks; i++) skidmarks [i] = new markSection ();
		if (((MeshFilter)GetComponent(typeof(MeshFilter))).mesh == null) ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = new Mesh ();
	}

	/// <summary>
	/// Negative intensity adds nothing and returns -1, the same value that marks a trail start; the
	/// returned running number is the lastIndex for the next call.
	/// </summary>
	public virtual  int AddSkidMark (  Vector3 pos ,   Vector3 normal ,   float intensity ,   int lastIndex  ){
		if (intensity > 1) intensity = 1.0f;
		if (intensity < 0) return -1;
		// The slot wraps: with 1024 slots, mark number 1030 overwrites slot 6.
		markSection curr = skidmarks [numMarks % maxMarks];
		curr.pos = pos + normal * groundOffset;
		curr.normal = normal;
		curr.intensity = intensity;
		curr.lastIndex = lastIndex;
		if (lastIndex != -1) {
			markSection last = skidmarks [lastIndex % maxMarks];
			Vector3 dir = (curr.pos - last.pos);
			// The edge direction is perpendicular to both travel and surface normal, and each edge
			// lies half of markWidth from the centre.
			Vector3 tangent = Vector3.Cross (dir, normal).normalized;
			curr.posl = curr.pos + tangent * markWidth * 0.5f;
			curr.posr = curr.pos - tangent * markWidth * 0.5f;
			curr.tangent = new Vector4 (tangent.x, tangent.y, tangent.z, 1.0f);
			// A trail's first point has no edges of its own, so it takes the tangent and edge
			// points computed here, letting the first quad be built.
			if (last.lastIndex == -1) {
				last.tangent = curr.tangent;
				last.posl = curr.pos + tangent * markWidth * 0.5f;
				last.posr = curr.pos - tangent * markWidth * 0.5f;
			}
		}
		numMarks++;
		updated = true;
		return numMarks - 1;
	}

	public virtual  void  LateUpdate (){
		WheelCollider[] colliders = (WheelCollider[])FindObjectsOfType(typeof(WheelCollider));
		// Gives each WheelCollider in the scene a component named "Wheel Skidmarks" if it lacks
		// one, before the early return.
		for (int c = 0; c < colliders.Length; c++) if (!colliders [c].GetComponent ("Wheel Skidmarks")) colliders [c].gameObject.AddComponent ("Wheel Skidmarks");
		if (!updated) return;
		updated = false;
		Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
		mesh.Clear ();
		int v = 0;
		// Counts quads: a slot gets one only if it has a predecessor numbered above numMarks -
		// maxMarks, e.g. with 1024 slots and 1100 marks, a predecessor numbered 76 or lower is
		// skipped.
		for (int i = 0; i < numMarks && i < maxMarks; i++) if (skidmarks [i].lastIndex != -1 && skidmarks [i].lastIndex > numMarks - maxMarks) v++;
		Vector3[] vertices = new Vector3[v * 4];
		Vector3[] normals = new Vector3[v * 4];
		Vector4[] tangents = new Vector4[v * 4];
		Color[] colors = new Color[v * 4];
		Vector2[] uv = new Vector2[v * 4];
		int[] triangles = new int[v * 6];
		v = 0;
		// Uses the same test as the counting pass so v fills the arrays exactly.
		for (int i = 0; i < numMarks && i < maxMarks; i++) if (skidmarks [i].lastIndex != -1 && skidmarks [i].lastIndex > numMarks - maxMarks) {
			markSection curr = skidmarks [i];
			markSection last = skidmarks [curr.lastIndex % maxMarks];
			vertices [v * 4 + 0] = last.posl;
			vertices [v * 4 + 1] = last.posr;
			vertices [v * 4 + 2] = curr.posl;
			vertices [v * 4 + 3] = curr.posr;
			normals [v * 4 + 0] = last.normal;
			normals [v * 4 + 1] = last.normal;
			normals [v * 4 + 2] = curr.normal;
			normals [v * 4 + 3] = curr.normal;
			tangents [v * 4 + 0] = last.tangent;
			tangents [v * 4 + 1] = last.tangent;
			tangents [v * 4 + 2] = curr.tangent;
			tangents [v * 4 + 3] = curr.tangent;
			colors [v * 4 + 0] = new Color (0, 0, 0, last.intensity);
			colors [v * 4 + 1] = new Color (0, 0, 0, last.intensity);
			colors [v * 4 + 2] = new Color (0, 0, 0, curr.intensity);
			colors [v * 4 + 3] = new Color (0, 0, 0, curr.intensity);
			uv [v * 4 + 0] = new Vector2 (0, 0);
			uv [v * 4 + 1] = new Vector2 (1, 0);
			uv [v * 4 + 2] = new Vector2 (0, 1);
			uv [v * 4 + 3] = new Vector2 (1, 1);
			// Writes at indices 1 and 2 are swapped to set the winding: triangles (0,2,1) and
			// (2,3,1).
			triangles [v * 6 + 0] = v * 4 + 0;
			triangles [v * 6 + 2] = v * 4 + 1;
			triangles [v * 6 + 1] = v * 4 + 2;
			triangles [v * 6 + 3] = v * 4 + 2;
			triangles [v * 6 + 5] = v * 4 + 1;
			triangles [v * 6 + 4] = v * 4 + 3;
			v++;
		}
		// Vertices are assigned before triangles, and the earlier Clear removed old data, so the
		// new indices match the new vertex count.
		mesh.vertices = vertices;
		mesh.normals = normals;
		mesh.tangents = tangents;
		mesh.triangles = triangles;
		mesh.colors = colors;
		mesh.uv = uv;
	}
	public virtual  void  Main (){
	}
}
