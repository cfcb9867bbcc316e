/*
 * Scene picker list. Once the engine exists, it fills itself with one tile per library scene name,
 * alternating odd and even prefabs. The chosen scene is loaded through the scene manager as a
 * coroutine.
 */
using UnityEngine;
using SelraRex;

public class ItemList : UIScrollList {
	public GameObject tileOdd;
	public GameObject tileEven;
	
	protected Engine engine;
	protected SceneManager sceneManager;
	protected Library library;
	
	private IUIListObject _lastSelected;
	
	protected void Start() {
		engine = null;
		
		base.Start();
	}
	
	protected void Update() {
		if (null == engine) {
			engine = Engine.engine;
			if (null == engine) {
				return;
			}
			
			sceneManager = (SceneManager)engine.sceneManager;
			
			library = engine.library;
			// The counter starts at 1, so the first scene uses tileOdd, the second tileEven, and
			// so on.
			int i=1;
			foreach (string scene in library.scenes) {
				ListItem tile;
				if (i++ % 2 == 1) {
					tile = (ListItem)CreateItem(tileOdd,string.Empty);
				}
				else {
					tile = (ListItem)CreateItem(tileEven,string.Empty);
				}
					
				// Data carries the scene name that SelectScene passes to LoadScene.
				tile.Data = scene;
				tile.label = scene;
				tile.AddValueChangedDelegate(SceneValueChanged);
			}
		}
	}
	public void SceneValueChanged(IUIObject obj) {
		SelectScene();
	}
	public void SelectScene() {
		// While a scene is loading, the selection goes back to the item that started the last
		// load, so a click during loading does not change the highlight.
		if (!sceneManager.sceneLoading) {
			_lastSelected = SelectedItem;
			
			string sceneName = (string)SelectedItem.Data;
			
			StartCoroutine(sceneManager.LoadScene(sceneName));
		}
		else {
			SelectedItem = _lastSelected;
		}
	}
}
