/*
 * Shows a closable prompt with a Download button and returns to whichever screen opened it.
 * PrepareResources must run first, because Update and TouchOnButtons use the components it caches.
 * ShowAds records the caller in backId, and every button release later reads that value. Input is
 * read only while currentLayer is 0. While it is 2, the layer waits half a second and then
 * switches to 0.
 */
using UnityEngine;

public class LayerAdsBehaviour : MonoBehaviour {

	public GameObject OBJ_Layer_Menu;
	public GameObject OBJ_Layer_Play;
	public GameObject OBJ_Layer_Knowledge;
	public GameObject BTN_Close;
	public GameObject BTN_Download;

	private LayerMenuBehaviour layerMenuBehaviour;
	private LayerPlayBehaviour layerPlayBehaviour;
	private LayerKnowledgeBehaviour layerKnowledgeBehaviour;	
	private ButtonBehaviour buttonBehaviour_Close;
	private Collider2D COL2_BTN_Close;
	private Collider2D COL2_BTN_Download;

	/// <summary>
	/// Caller set by ShowAds: 0 quits on Close, 1 is the menu, 2 is knowledge and 3 is play.
	/// </summary>
	private int backId;
	/// <summary>
	/// 0 reads touches, 2 counts down timeCharge, and any other value ignores input. Other layers
	/// set this to 2 when they hand control here.
	/// </summary>
	public int currentLayer;
	/// <summary>
	/// Seconds of the cooldown. It loses Time.deltaTime each frame, so at 60 fps 0.5 lasts about 30
	/// frames before input resumes, and it is then reset for the next entry.
	/// </summary>
	private float timeCharge = 0.5f;

	void Start () {
	}

	void Update () {
		if (currentLayer == 0) {
			Vector2 touchPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);	
			TouchOnButtons (touchPos);
		}
		if (currentLayer == 2) {
			timeCharge -= Time.deltaTime;
			if(timeCharge <= 0.0f){
				currentLayer = 0;
				timeCharge = 0.5f;
			}
		}
	}

	public void PrepareResources ()
	{
		layerMenuBehaviour = OBJ_Layer_Menu.GetComponent <LayerMenuBehaviour>();
		layerPlayBehaviour = OBJ_Layer_Play.GetComponent<LayerPlayBehaviour>();
		layerKnowledgeBehaviour = OBJ_Layer_Knowledge.GetComponent<LayerKnowledgeBehaviour>();
		buttonBehaviour_Close = BTN_Close.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Close.PrepareResources ();
		COL2_BTN_Close = BTN_Close.GetComponent<Collider2D>();
		COL2_BTN_Download = BTN_Download.GetComponent<Collider2D>();

		// Parks the layer at x = 10, away from the origin where shown layers are placed.
		gameObject.transform.position = new Vector2 (10, 0);
	}

	public void ShowAds (int _backId)
	{
		backId = _backId;
	}

	private void TouchOnButtons (Vector2 touchPos)
	{
		if (Input.GetMouseButtonDown (0)) {
			// OverlapPoint returns a single collider at the point, so this matches only when the
			// Close collider is the one returned.
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)){
				buttonBehaviour_Close.TouchButton ();
			}
		}
		
		if (Input.GetMouseButton (0)) {
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)){
				buttonBehaviour_Close.TouchButton ();
			}else{
				buttonBehaviour_Close.ReleaseButton ();
			}
		}
		
		// The button visual is released on every mouse-up, and the action fires only if the
		// pointer is still over the collider.
		if (Input.GetMouseButtonUp (0)) {
			buttonBehaviour_Close.ReleaseButton ();
			
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)){
				if(backId == 0){
					Application.Quit();
				}else if(backId == 1){
					layerMenuBehaviour.ShowObject();
					layerMenuBehaviour.currentLayer = 2;
					gameObject.SetActive(false);
				}else if(backId == 2){
					layerKnowledgeBehaviour.ShowTexts();
					layerKnowledgeBehaviour.currentLayer = 2;
					gameObject.SetActive(false);
				}else if(backId == 3){
					layerPlayBehaviour.ShowBoxs ();
					layerPlayBehaviour.ShowContent ();
					layerPlayBehaviour.currentLayer = 2;
					gameObject.SetActive(false);
				}

			}

			if (COL2_BTN_Download == Physics2D.OverlapPoint(touchPos)){
				Application.OpenURL("https://download.example/app");
				// Download has no quit case, so callers 0 and 1 both return to the menu after the
				// link opens.
				if(backId == 0 || backId == 1){
					layerMenuBehaviour.ShowObject();
					layerMenuBehaviour.currentLayer = 2;
				}else if(backId == 2){
					layerKnowledgeBehaviour.ShowTexts();
					layerKnowledgeBehaviour.currentLayer = 2;
				}else if(backId == 3){
					layerPlayBehaviour.ShowBoxs ();
					layerPlayBehaviour.ShowContent ();
					layerPlayBehaviour.currentLayer = 2;
				}
				gameObject.SetActive(false);
			}
		}
	}
}
