/*
 * A timeline tile that shows a snapshot's image and marks selection by switching between two
 * buttons. A tap reports to its SceneTimeline, which selects the tile and loads the snapshot.
 */
using UnityEngine;
using SelraRex;

public class FrameTile : UIListItemContainer
{
	public SimpleSprite image;
	public DualButton activeButton;
	public DualButton inactiveButton;

	public SceneTimeline timeline;
	
	public void SetShot(SelraRex.Snapshot shot) {
		SetImage(shot.image);
	}

	public bool shotSelected {
		set {
			if (value) {
				// The button being revealed copies the other's control state, so its press state
				// carries over.
				activeButton.SetControlState(inactiveButton.controlState);
				inactiveButton.Hide2(true);
				activeButton.Hide2(false);
			}
			else {
				inactiveButton.SetControlState(activeButton.controlState);
				inactiveButton.Hide2(false);
				activeButton.Hide2(true);
			}
		}
	}
	
	public void SetImage(Texture2D _image) {
		if (null != image) {
			// The full 0..1 UVs make the whole texture show.
			Rect baseUV = Rect.MinMaxRect(0.0f,0.0f,1.0f,1.0f);
			image.SetUVs(baseUV);
	
			image.SetTexture(_image);
		}
	}
	
	public void TileSelected() {
		timeline.SelectedShotChanged(this);
	}
}
