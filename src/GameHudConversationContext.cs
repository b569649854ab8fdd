/*
 * Shows one line of scripted dialogue next to a character portrait and types the text out in
 * FixedUpdate. Activate shows the side that matches the data, resets the typing cursor and enables
 * the continue button. Each fixed step moves a fractional cursor, skips bracketed colour tags, and
 * starts a new line early when the word being typed will wrap. Wrapping is measured by writing
 * text prefixes into the label. A tap while typing shows the whole text, and a tap when idle
 * raises the dialog-finished event.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameHudConversationContext : GameHudScriptContext {
	[SerializeField]
	List<ConversationSide> sides;
	[SerializeField]
	private float typingSpeed;
	[SerializeField]
	private ConversationContinueButton continueButton;
	[SerializeField]
	private UILabel conversationLabel;

	private string finalString;
	private string currentString;
	private int finalStringLength;
	/// <summary>
	/// Fractional typing cursor, reset to -1 by Activate.
	/// </summary>
	private float charIndex;

	private BoxCollider buttonCollider;

	private SafeEvent<ScriptedDialogFinishedEvent> onScriptedDialogFinishedEvent = new SafeEvent<ScriptedDialogFinishedEvent>();
	public IListenableEvent<ScriptedDialogFinishedEvent> OnScriptedDialogFinishedEvent { get { return onScriptedDialogFinishedEvent; } }

	[System.Serializable]
	public class ConversationSide {
		public eDialogueCharacter character;
		public eDialogPortraitSide side;
		public UISprite portrait;
		public UILabel name;
		public GameObject gameobject;

		public bool Active {
			get { 
				return gameobject.activeSelf;
			}
		}

		public void Activate(eDialogueCharacter zCharacter, string zName, string zSpriteName, string zText) {
			gameobject.SetActive(true);
			name.text = zName;
			portrait.spriteName = zSpriteName;
			character = zCharacter;
		}

		public void Deactivate() {
			gameobject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns the first side whose game object is active, or null when none is active.
	/// </summary>
	private ConversationSide Side
	{
		get 
		{
			foreach(var side in sides)
			{
				if(side.Active) 
					return side;
			}
			return null;
		}
	}

	void Awake() {
		EnsureInitialised();
	}
	
	/// <summary>
	/// The base flag guards this, so the tap listener is added once even though both Awake and the
	/// base Activate call it.
	/// </summary>
	protected override void EnsureInitialised() {
		if(initialised) return;
		base.EnsureInitialised();
		continueButton.OnClicked.AddListener(Tapped);
		buttonCollider = continueButton.GetComponent<BoxCollider>();
	}
	
	public override void Activate(GameHudScriptContextData zData) {
		base.Activate(zData);

		foreach(ConversationSide side in sides) {
			if(side.side == zData.side) {
				string name = GameConstants.CharacterName(zData.character);
				side.Activate(zData.character, name, zData.spriteName, zData.text);
				SoundManager.Instance.PlayLoopVariation("characterDialogueAnnouncement", zData.character.ToString());
			} else {
				side.Deactivate();
			}
		}
		
		finalString = zData.text;
		finalStringLength = finalString.Length;
		currentString = string.Empty;
		conversationLabel.text = string.Empty;
		// Starting at -1 makes the first AdvanceCharIndex call return 0, so no character is
		// skipped.
		charIndex = -1.0f;

		buttonCollider.enabled = true;
	}

	public override void Deactivate() {
		base.Deactivate();
	}

	public override void Pause(eGamePauseEventType zPauseType) {
		base.Pause(zPauseType);
	}
	
	private void FixedUpdate() {
		// FINISHED drops to NONE after one step; only SHOWING does any work.
		switch(State) {
			case eGameHudScriptContextState.FINISHED:
				State = eGameHudScriptContextState.NONE;
				break;
			case eGameHudScriptContextState.NONE:
				break;	
			case eGameHudScriptContextState.IDLE:
				break;
			case eGameHudScriptContextState.SHOWING:



				int cursorIndex = AdvanceCharIndex();
				// wordStart starts at the last space before the cursor. It is clamped from -1 to 0, so in
				// the first word the text is rebuilt from index 1.
				int wordStart = finalString.Substring(0, cursorIndex).LastIndexOf(' ');
				// wordEnd is the next space at or after the cursor, or the string end while the
				// last word is typed.
				int wordEnd = finalString.IndexOf(' ', cursorIndex);
				wordStart = Mathf.Clamp(wordStart, 0, finalStringLength);
				if(wordEnd < 0)
					wordEnd = finalString.Length;
				// Each NumLines call overwrites the label with a prefix to measure it; the label
				// is set to currentString again further down.
				int linesBeforeWord = NumLines(wordStart);
				int linesWithSpace = NumLines(wordStart + 1);
				int linesWithWholeWord = NumLines(wordEnd);
				
				string nextWord = string.Empty;
				// A newline is forced only when the whole word wraps further but the text up to
				// the space does not, so a half-typed word starts on the line it will finish on
				// instead of jumping down mid-word.
				if(linesWithWholeWord > linesBeforeWord && linesBeforeWord == linesWithSpace)
					nextWord += "\n"; //newline!
				
				wordStart ++;
				
				// Example: for "hi there" with cursor 5, wordStart 2 becomes 3, the typed part is
				// "th" and the label shows "hi th".
				int typedWordLength = cursorIndex - wordStart;
				typedWordLength = Mathf.Clamp(typedWordLength, 0, finalStringLength);
				nextWord += finalString.Substring(wordStart, typedWordLength);
				currentString = 
					finalString.Substring(0, wordStart);
				currentString += nextWord;
				
				conversationLabel.text = currentString;
				
				// Once the cursor reaches the end, typing stops and the voice loop keyed by the
				// active side's character is stopped.
				if(cursorIndex >= finalStringLength) {
					State = eGameHudScriptContextState.IDLE;
					SoundManager.Instance.StopLoop(Side.character.ToString());
				}
				
				break;
		}
	}
	
	/// <summary>
	/// Adds fixedDeltaTime times typingSpeed to the cursor and returns its floor, clamped to the
	/// string length and to one past the previous floor, so a step reveals at most one character.
	/// When a newly reached character is '[', the cursor jumps past the matching ']'.
	/// </summary>
	private int AdvanceCharIndex(){
		int oldCharIndex = Mathf.FloorToInt(this.charIndex);
		this.charIndex += Time.fixedDeltaTime*typingSpeed;
		int roundedCharIndex = Mathf.FloorToInt(this.charIndex);
		
		roundedCharIndex = Mathf.Clamp(roundedCharIndex, 0, finalStringLength);
		
		//dont let it move on 2 chars
		roundedCharIndex = Mathf.Clamp(roundedCharIndex, 0, oldCharIndex+1);
		
		if(roundedCharIndex > oldCharIndex && 
		   roundedCharIndex <= finalStringLength-1 && 
		   finalString[roundedCharIndex] == '['){ //look for colour sequences
			int closingTagIndex = finalString.IndexOf(']', roundedCharIndex);
			// Example: a tag spanning indices 4 to 11 gives tagLength 8, moving the cursor past
			// the whole tag in one step.
			int tagLength = 1+closingTagIndex - roundedCharIndex;
			this.charIndex += tagLength; //they cost nothing :)
			roundedCharIndex = Mathf.RoundToInt(this.charIndex);
		}
		// Clamped again because the tag jump can pass the end of the string.
		roundedCharIndex = Mathf.Clamp(roundedCharIndex, 0, finalStringLength);
		return roundedCharIndex;
	}

	/// <summary>
	/// Counts how often zChar occurs in zString.
	/// </summary>
	int Count(string zString, char zChar) {
		int count = 0;
		for(int i = 0; i < zString.Length; i ++) {
			if(zString[i] == zChar) count ++;
		}
		return count;
	}
	
	/// <summary>
	/// Writes the first zPrefixLength characters into the label and counts the '\n' in its wrapped
	/// processedText. It returns 1 for a non-positive length, and FixedUpdate only compares these
	/// counts with each other.
	/// </summary>
	private int NumLines(int zPrefixLength) {
		if(zPrefixLength <= 0) return 1;
		
		string prefix = finalString.Substring(0, zPrefixLength);
		conversationLabel.text = prefix;
		string wrappedText = conversationLabel.processedText;
		return Count(wrappedText, '\n');
	}
	
	/// <summary>
	/// A tap while typing completes the text at once and stops the voice loop. A tap when idle ends
	/// the dialog and raises the finished event, and taps in other states do nothing.
	/// </summary>
	private void Tapped() {
		switch(State) {
			case eGameHudScriptContextState.IDLE:
				State = eGameHudScriptContextState.NONE;
				onScriptedDialogFinishedEvent.Trigger(new ScriptedDialogFinishedEvent());
				break;
			case eGameHudScriptContextState.SHOWING:
				currentString = finalString;
				conversationLabel.text = finalString;
				State = eGameHudScriptContextState.IDLE;
				SoundManager.Instance.StopLoop(Side.character.ToString());
				break;

		}
	}
}
