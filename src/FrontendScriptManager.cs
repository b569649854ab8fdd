/*
 * Finds every FrontendScriptContext under this object when the scene starts, closes them all, and
 * listens for the conversation overlay to report that its dialog has finished. An incoming
 * scripted dialogue event is turned into FrontendScriptContextData and handed to the conversation
 * overlay context. When that overlay reports it has finished, the event is first passed on to this
 * manager's own subscribers and then the overlay is closed. Pause requests are forwarded to every
 * collected context.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FrontendScriptManager : MonoBehaviour 
{
	/// <summary>
	/// The events are kept in private SafeEvent fields and handed out through the IListenableEvent
	/// properties below, so outside code subscribes through the listening interface.
	/// </summary>
	private SafeEvent   onClearContextMenus = new SafeEvent();
    private SafeEvent<eScriptedHudVisiblityState> onToggleMainHud = new SafeEvent<eScriptedHudVisiblityState>();

	private SafeEvent<ScriptedDialogFinishedEvent> onScriptedDialogFinishedEvent = new SafeEvent<ScriptedDialogFinishedEvent>();

	public IListenableEvent OnClearContextMenus
	{
		get
		{ 
			return onClearContextMenus;
		}
	}
	
	public IListenableEvent<eScriptedHudVisiblityState> OnToggleMainHud
	{
		get
		{ 
			return onToggleMainHud;
		}
	}

	public IListenableEvent<ScriptedDialogFinishedEvent> OnScriptedDialogFinishedEvent
	{
		get
		{ 
			return onScriptedDialogFinishedEvent;
		}
	}


    private List<FrontendScriptContext> contexts = new List<FrontendScriptContext>();

 	

    private void Start()
    {
        // Passing true also collects inactive children, so contexts that start disabled are still
        // registered and can be activated later.
        foreach (FrontendScriptContext context in GetComponentsInChildren<FrontendScriptContext>(true))
        {
            contexts.Add(context);
        }
        CloseAll();

		// The "as" cast gives null if the found context is not a FrontendConversationContext, and
		// GetContext gives null if none exists, so Start needs such a context among the children.
		FrontendConversationContext conversationContext = GetContext(eFrontendScriptContextType.CONVERSATION_OVERLAY) as FrontendConversationContext;
		conversationContext.OnScriptedDialogFinishedEvent.AddListener(HandleScriptedDialogFinishedEvent);


        
    }

    public void Pause(eGamePauseEventType zPauseType)
    {
        foreach (FrontendScriptContext context in contexts)
        {
            context.Pause(zPauseType);
        }        

    }

	public void HandleScriptedDialogueEvent(ScriptedDialogueEvent zEvent)
    {
        FrontendScriptContextData data = new FrontendScriptContextData();
        data.text = zEvent.Text;
		data.character = zEvent.Character;
		// The sprite name is "portrait_" followed by the character's ToString text, so a portrait
		// sprite must exist under exactly that name.
		data.spriteName = "portrait_" + zEvent.Character.ToString ();
		data.side = zEvent.Side;
        data.context = eFrontendScriptContextType.CONVERSATION_OVERLAY;
        
        FrontendConversationContext context = GetContext(data.context) as FrontendConversationContext;
        context.Activate(data);
		
		// The character is recorded as sighted once its dialogue has been activated.
		Player.Data.progress.RecordcharacterSighting (zEvent.Character);
    }

	public void HandleScriptedDialogFinishedEvent(ScriptedDialogFinishedEvent zEvent)
	{
		// Subscribers are notified before the overlay is deactivated.
		onScriptedDialogFinishedEvent.Trigger (zEvent);
		FrontendScriptContext context = GetContext(eFrontendScriptContextType.CONVERSATION_OVERLAY);
        context.Deactivate();
	}
	

    public void CloseAll()
    {
        foreach (FrontendScriptContext context in contexts)
        {
            context.Deactivate();        
        }
    }

    /// <summary>
    /// Returns the first context of the given type, in the order Start collected them; if there is
    /// none, it logs an error and returns null.
    /// </summary>
    private FrontendScriptContext GetContext(eFrontendScriptContextType zContext)
    {
        foreach (FrontendScriptContext context in contexts)
        {
            if (context.Type == zContext) return context;            
        }

        Debug.LogError("No game hud script context of type: " + zContext);
        return null;        
    }

    /// <summary>
    /// Returns every context of the given type, or an empty list when none match.
    /// </summary>
    private List<FrontendScriptContext> GetContexts(eFrontendScriptContextType zContext)
    {
        List<FrontendScriptContext> contextList = new List<FrontendScriptContext>();

        foreach (FrontendScriptContext context in contexts)
        {
            if (context.Type == zContext) contextList.Add(context);
        }

        return contextList;
    }

}
