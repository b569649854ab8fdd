/*
 * Shows one line of scripted dialogue with a typing effect. Activate shows the portrait side that
 * matches the data, hides the other sides, starts a looping character sound and resets the reveal.
 * While State is SHOWING, FixedUpdate then reveals more text on each tick. Each tick the shown
 * text is cut back to the last space and the partly typed word is added after it. If the whole of
 * the next word would wrap, a line break goes in first, so a half-typed word never moves to the
 * next line. A tap either completes the text at once or, once idle, raises the finished event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FrontendConversationContext : FrontendScriptContext
{
	[Serializable]
	public class ConversationSide
	{
		public eDialogueCharacter character;
		public eDialogPortraitSide side;
		public UISprite portrait;
		public UILabel name;
		public GameObject gameobject;
					
		/// <summary>
		/// Reflects the GameObject's own active flag; the Side property uses it to find the side
		/// that is speaking.
		/// </summary>
		public bool Active{ get { return gameobject.activeSelf; } }

		/// <summary>
		/// Stores the character so the typing loop can later be stopped by the character's name.
		/// </summary>
		public void Activate(eDialogueCharacter zCharacter, string zName, string zSpriteName, string zText)
		{
			gameobject.SetActive(true);
			name.text = zName;
			portrait.spriteName = zSpriteName;
			character = zCharacter;
		}

		public void Deactivate()
		{
			gameobject.SetActive(false);
		}
	}

	[SerializeField] private List<ConversationSide> sides;
	
	[SerializeField] private float typingSpeed;
	
	[SerializeField] private ConversationContinueButton continueButton;

	[SerializeField] private UILabel conversationLabel;

	private string finalString;
	private string currentString;
	private int finalStringLength;

	/// <summary>
	/// Kept as a float so a typing speed below one character per fixed step still advances over
	/// several ticks; it is rounded whenever it is used.
	/// </summary>
	private float charIndex = 0;

    private BoxCollider buttonCollider;
	
	private SafeEvent<ScriptedDialogFinishedEvent> onScriptedDialogFinishedEvent = new SafeEvent<ScriptedDialogFinishedEvent>();
	public IListenableEvent<ScriptedDialogFinishedEvent> OnScriptedDialogFinishedEvent{ get { return onScriptedDialogFinishedEvent; } }

	private void Awake()
	{
		EnsureInitialised();
	}
	
	/// <summary>
	/// Returns the first side whose GameObject is active, or null if none is; Activate leaves only
	/// the sides matching the data's side active.
	/// </summary>
	private ConversationSide Side
	{
		get
		{
			foreach (ConversationSide side in sides)
			{
				if (side.Active)
				{
					return side;
				}
			}
			return null;
		}
	}

	protected override void EnsureInitialised()
	{
		// Both Awake and the base Activate call this, so the guard makes sure the tap listener is
		// added only once.
		if (initialised) return;

		base.EnsureInitialised();
	
		continueButton.OnClicked.AddListener(Tapped);
        this.buttonCollider = this.continueButton.GetComponent<BoxCollider>();
	}

	public override void Activate(FrontendScriptContextData zData)
	{
		base.Activate(zData);

		foreach (ConversationSide side in sides)
		{
			if (side.side == zData.side)
			{
				string name = GameConstants.CharacterName(zData.character);
				side.Activate(zData.character, name, zData.spriteName, zData.text);
			
				// The loop is keyed by the character's name, and both FixedUpdate and Tapped stop
				// it by that same name once the text is fully shown.
				SingletonMonoBehaviour<SoundManager>.Instance.PlayLoopVariation("characterDialogueAnnouncement", zData.character.ToString());
			}
			else
			{
				side.Deactivate();
			}
		}

		// base.Activate has already set State to SHOWING, so the next FixedUpdate starts typing
		// from an empty label.
		finalString = zData.text;
		finalStringLength = finalString.Length;
		currentString = string.Empty;

		conversationLabel.text = string.Empty;
		charIndex = 0;
        
        // Re-enables the continue button's collider so the new line can be tapped.
        this.buttonCollider.enabled = true;
	}

	public override void Deactivate()
	{
		base.Deactivate();
	}

	public override void Pause(eGamePauseEventType zPauseType)
	{
		base.Pause(zPauseType);
	}

	private void FixedUpdate()
	{
		switch (State)
		{
		// FINISHED only falls back to NONE; nothing is shown.
		case eFrontendScriptContextState.FINISHED:
			State = eFrontendScriptContextState.NONE;
			break;
			
		case eFrontendScriptContextState.NONE:
		case eFrontendScriptContextState.IDLE:
			break;
			
		case eFrontendScriptContextState.SHOWING:
			int newCharIndex = AdvanceCharIndex();
			// Example for "hello big world" with newCharIndex 8: the typed prefix "hello bi" has
			// its last space at 5, and the next space at or after 8 is at 9.
			int newLeftIndex = finalString.Substring(0, newCharIndex).LastIndexOf(' ');
			int newRightIndex = finalString.IndexOf(' ', newCharIndex);
			
			// LastIndexOf returns -1 when the typed part has no space yet; the clamp raises that
			// to 0.
			newLeftIndex = Mathf.Clamp(newLeftIndex, 0, finalStringLength);
			
			// With no space after the cursor, the word being typed runs to the end of the text.
			if (newRightIndex < 0)
			{
				newRightIndex = finalString.Length;
			}
			
			// NumLines writes prefixes into the label to measure wrapping, so the final label text
			// has to be assigned after both calls.
			int numLinesWithoutRightWord = NumLines(newLeftIndex);
			int numLinesWithRightWord = NumLines(newRightIndex);
			
			string newLastWordStr = string.Empty;
			if (numLinesWithRightWord > numLinesWithoutRightWord)
			{
				newLastWordStr += "\n";
			}
			
			// Continuing the example: newLeftIndex becomes 6 and the offset is 8 - 6 = 2, so the
			// label shows "hello " followed by "bi".
			newLeftIndex += 1;
			int newLeftOffset = (newCharIndex - newLeftIndex);
			newLeftOffset = Mathf.Clamp(newLeftOffset, 0, finalStringLength);
			newLastWordStr += finalString.Substring(newLeftIndex, newLeftOffset);
			
			currentString = finalString.Substring(0, newLeftIndex);
			currentString += newLastWordStr;
			
			conversationLabel.text = currentString;
			
			// Once the whole text is revealed, the context waits in IDLE for a tap and the typing
			// loop stops.
			if (newCharIndex >= finalStringLength)
			{
				State = eFrontendScriptContextState.IDLE;
				SingletonMonoBehaviour<SoundManager>.Instance.StopLoop(Side.character.ToString());
				
			}
			break;
		}
	}
	
	/// <summary>
	/// Returns the next cursor position within 0..finalStringLength. If the cursor has just moved
	/// onto a '[', charIndex jumps past the matching ']', so a markup tag appears in one step
	/// rather than being typed. For example, an 8-character tag such as "[ff0000]" adds 8 to
	/// charIndex.
	/// </summary>
	private int AdvanceCharIndex()
	{
		int startingCharIndex = Mathf.RoundToInt(charIndex);
		charIndex += Time.fixedDeltaTime * typingSpeed;
		int roundedCharIndex = Mathf.RoundToInt(charIndex);
		
		roundedCharIndex = Mathf.Clamp(roundedCharIndex, 0, finalStringLength);
		
		if (roundedCharIndex > startingCharIndex
		    && roundedCharIndex <= finalStringLength - 1
		    && finalString[roundedCharIndex] == '[')
		{
			int closingTagIndex = finalString.IndexOf(']', roundedCharIndex);
			int tagLength = 1 + closingTagIndex - roundedCharIndex;
			charIndex += tagLength;
			
			roundedCharIndex = Mathf.RoundToInt(charIndex);
		}
		
		// Clamped again because the tag skip can move the cursor past the end of the text.
		roundedCharIndex = Mathf.Clamp(roundedCharIndex, 0, finalStringLength);
		
		return roundedCharIndex;
	}
	
	private int Count(string zString, char zChar)
	{
		int count = 0;
		for (int index = 0; index < zString.Length; index++)
		{
			if (zString[index] == zChar)
			{
				count++;
			}
		}
		return count;
	}
	
	/// <summary>
	/// Puts the prefix of the given length into the label and counts the '\n' characters in the
	/// label's wrapped processedText. An empty or negative length returns 1 without touching the
	/// label.
	/// </summary>
	private int NumLines(int zPrefixLength)
	{
		if (zPrefixLength <= 0) return 1;
		
		string substring = finalString.Substring(0, zPrefixLength);
		conversationLabel.text = substring;
		string processedString = conversationLabel.processedText;
		
		return Count(processedString, '\n');
	}

	/// <summary>
	/// In IDLE a tap closes the line and raises the finished event. In SHOWING a tap shows all the
	/// text at once and stops the sound. In any other state a tap does nothing.
	/// </summary>
	private void Tapped()
	{
		switch (State)
		{
		case eFrontendScriptContextState.IDLE:
			State = eFrontendScriptContextState.NONE;
			onScriptedDialogFinishedEvent.Trigger(new ScriptedDialogFinishedEvent());
			break;
		case eFrontendScriptContextState.SHOWING:
			currentString = finalString;
			conversationLabel.text = finalString;
			State = eFrontendScriptContextState.IDLE;
			
			SingletonMonoBehaviour<SoundManager>.Instance.StopLoop(Side.character.ToString());
			break;
		}
	}
}

/// <summary>
/// Holds the parameters passed to a context's Activate; the conversation context reads only side,
/// character, spriteName and text.
/// </summary>
public class FrontendScriptContextData
{
	public enum ePositionType
	{
		NGUI,
		IN_WORLD
	}

	public eFrontendScriptContextType context;
	public string text;
	public eDialogueCharacter character;
	public eDialogPortraitSide side;
	public string spriteName;
	public eScriptedHudOverlayState infoOverlayState;
	public string infoOverlayName;
	public bool showFinger = false;
	public Vector2 pos = new Vector2(-10000, -10000);
	public ePositionType positionType;
}
