/*
 * Shows a submenu by binding each data entry to the serialized button at the same index, with the
 * shared callback; Deactivate just hides the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameContextSubMenu : MonoBehaviour {
	[SerializeField]
	protected List<GameContextMenuButton> buttons;

	public int NumButtons {
		get {
			return this.buttons.Count;
		}
	}

	public List<GameContextMenuButton> Buttons {
		get {
			return this.buttons;
		}
	}

	//-----
	// Methods
	//-----
	public virtual void Activate( List<GameContextMenuButtonData> zData, System.Action<GameContextMenuButtonData> zCallback ) {
		this.gameObject.SetActive( true );
		for ( int i = 0; i < zData.Count; i++ ) {
			
			GameContextMenuButtonData data = zData[i];
			// Requires buttons.Count >= zData.Count; buttons beyond zData.Count are not reset.
			GameContextMenuButton button = buttons[i];
			button.Init( data, zCallback );
		}
		
	}

	public void Deactivate() {
		gameObject.SetActive( false );
	}
}
