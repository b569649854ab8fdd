/*
 * Spreads world-entity visual updates across a fixed set of bins so that each animation step
 * refreshes only some entities. The constructor builds one Bin per frame in a cycle, each holding
 * the frame offsets on which it fires. Entities arrive through a manager's registration event or a
 * forced pass over existing entities, and each goes to the least-filled bin, which calls its
 * UpdateVisuals. AdvanceTime gathers time until it passes the minimum step, then HandleFrameUpdate
 * counts frames and cycles, gives each due bin its gathered time and periodically rebuilds panel
 * draw calls. Destroy clears listeners on the timer and every bin.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AnimationTimer
{
    public class Bin
    {
        public int binIndex;
        /// <summary>
        /// Time gathered since this bin last fired; it is passed to listeners and then zeroed, so
        /// each entity receives the whole interval since its own previous update.
        /// </summary>
        public float frameTime;
        /// <summary>
        /// Number of entities currently registered, used only to pick the least-filled bin.
        /// </summary>
        public int contents;
        public SafeEvent<float> onUpdate = new SafeEvent<float>();
        /// <summary>
        /// Frame offsets within a cycle on which this bin fires, filled by the AnimationTimer
        /// constructor.
        /// </summary>
        public List<int> frameIndices = new List<int>();

        public IListenableEvent<float> OnUpdate
        {
            get
            {
                return onUpdate;
            }
        }

        public void RegsiterEntity(WorldEntity entity)
        {
            contents++;
            onUpdate.AddListener(entity.UpdateVisuals);
            // Listening for destruction makes RemoveEntity undo the count and the update listener
            // without any extra call.
            entity.OnDestroyed.AddListener(RemoveEntity);
        }

        public void RemoveEntity(WorldEntity entity)
        {
            contents--;
            onUpdate.RemoveListener(entity.UpdateVisuals);
            entity.OnDestroyed.RemoveListener(RemoveEntity);
        }
    }

    private int currentFrameIndex;
    private int currentCycle;

    private float timePassedSinceLastStep;

    private SafeEvent onPanelUpdateTickEvent = new SafeEvent();
    private SafeEvent<float> onPreVariableTimeTickEvent = new SafeEvent<float>();

    private List<Bin> bins = new List<Bin>();

    public AnimationTimer()
    {
        // Bin i gets every offset j outside i <= j < i + N - S, where N is frames per cycle and S
        // is systems per frame; e.g. N=4 and S=2 give bin 0 {2,3}, bin 1 {0,3}, bin 2 {0,1} and
        // bin 3 {0,1,2}, because the excluded range does not wrap.
        for(int i = 0; i < PlatformAnimations.ANIM_NUM_FRAMES_PER_CYCLE; i++)
        {
            Bin bin = new Bin();
            bin.binIndex = i;

            if(PlatformAnimations.ANIM_NUM_FRAMES_PER_CYCLE > 1)
            {
                for(int j = 0; j < PlatformAnimations.ANIM_NUM_FRAMES_PER_CYCLE; j++)
                {
                    bool containsJ = false;

                    for(int k = 0; k < PlatformAnimations.ANIM_NUM_FRAMES_PER_CYCLE - PlatformAnimations.ANIM_NUM_SYSTEMS_TO_UPDATE_PER_FRAME; k++)
                    {
                        if(j == (i + k))
                        {
                            containsJ = true;
                        }
                    }

                    if(!containsJ)
                    {
                        bin.frameIndices.Add(j);
                    }
                }
            }
            else
            {
                // With one frame per cycle there is a single bin, and it fires on every frame
                // update.
                bin.frameIndices.Add(0);
            }

            bins.Add(bin);
        }
    }

    public IListenableEvent OnPanelUpdateTickEvent
    {
        get
        {
            return onPanelUpdateTickEvent;
        }
    }

    public IListenableEvent<float> OnPreVariableTimeTick
    {
        get
        {
            return onPreVariableTimeTickEvent;
        }
    }

    public void RegisterEntityManager(IWorldEntityManager manager)
    {
        // Only entities registered after this call are picked up; ForceRegisterEntityManager
        // covers those that already exist.
        manager.OnEntityRegistered.AddListener(RegisterEntity);
    }

    public void ForceRegisterEntityManager<T>(WorldEntityManager<T> manager) where T : WorldEntity
    {
        foreach(T e in manager.AllEntities)
        {
            RegisterEntity(e);
        }
    }

    private void RegisterEntity(WorldEntity worldentity)
    {
        // The comparison is strict, so ties keep the earliest bin and equal counts fill bins in
        // index order.
        Bin lowestBin = bins[0];

        foreach(Bin bin in bins)
        {
            if(bin.contents < lowestBin.contents)
            {
                lowestBin = bin;
            }
        }

        lowestBin.RegsiterEntity(worldentity);
    }

    public void AdvanceTime(float zDeltaTime)
    {
        timePassedSinceLastStep += zDeltaTime;        

        // Fires on every call with the raw delta, even when no frame update follows.
        onPreVariableTimeTickEvent.Trigger(zDeltaTime);

        // The frame update receives the whole accumulated time and then resets it to zero, so no
        // remainder carries into the next step.
        if(timePassedSinceLastStep > PlatformAnimations.ANIM_MIN_TIME_STEP)
        {
            HandleFrameUpdate(timePassedSinceLastStep);
            timePassedSinceLastStep = 0;
        }
    }

    public void HandleFrameUpdate(float dt)
    {
        // Incremented before use, so the first update uses offset 1; offset 0 comes every Nth
        // frame and also starts a new cycle.
        currentFrameIndex++;

        int indexOffset = currentFrameIndex % PlatformAnimations.ANIM_NUM_FRAMES_PER_CYCLE;

        if(indexOffset == 0)
        {
            currentCycle++;
        }

        if(PlatformAnimations.ANIM_NUM_FRAMES_PER_CYCLE == 1)
        {
            indexOffset = 0;
        }

        foreach(Bin bin in bins)
        {
            bin.frameTime += dt;

            if(bin.frameIndices.Contains(indexOffset))
            {
                bin.onUpdate.Trigger(bin.frameTime);
                bin.frameTime = 0;
            }
        }

        // This check runs on every frame, so every frame of a matching cycle rebuilds, including
        // those in cycle 0 before the first wrap.
        if(currentCycle % PlatformAnimations.ANIM_FRAMES_PER_PANEL_UPDATE == 0)
        {
            GamePanel.RebuildAllDrawCalls();
        }
    }

    public void Destroy()
    {
        SafeEventHelper.SuperRemoveAll(this);

        foreach(Bin bin in bins)
        {
            SafeEventHelper.SuperRemoveAll(bin);
        }
    }
}
