using System;
using lornerex.App;
using static lornerex.UI.bbUI;

namespace lornerex.UI
{
    /// <summary>
    /// Basic UI event class.
    /// For sync code of window up to tree of window or down to tree of window used instance passed to UI event hnadler.
    /// </summary>
    public class bbUIEvent
    {

        /// <summary>
        /// Raise event up of visual tree and handle instance of IbxUIEvent.
        /// </summary>
        /// <param name="sender">The original event raising sender</param>
        /// <param name="uiobject">UI visual object when event raized and where handling should be started. Parameter is optional in simple case = null and the sender is used as uiobject.
        /// When uiobject is not null then occured recursive raising event from up tree to down</param>
        public void RaiseUp(object sender, object uiobject = null)
        {

            // With no uiobject, propagation starts at the sender, so the sender's own handler runs
            // first.
            if (uiobject is null)
                uiobject = sender;

            // 1] Handle event on this object
            if (uiobject is IbbUIEvent)
                (uiobject as IbbUIEvent).OnUIEvent(sender, this);

            // 2] Sending raise to up of wisual tree
            var objup = bbApp.UI.TreeHelper.GetParent(uiobject);
            // Recursion ends when GetParent returns null. Handlers cannot stop it, so every
            // ancestor implementing IbbUIEvent receives the same instance. The sender stays the
            // original object at every level, and each level adds one stack frame.
            if (objup != null)
                RaiseUp(sender, objup);

        }


        /// <summary>
        ///  Raise event down of visual tree and handle instance of IbxUIEvent.
        /// </summary>
        /// <param name="sender">The original event raising sender</param>
        /// <param name="uiobject">UI visual object when event raized and where handling should be started. Parameter is optional in simple case = null and the sender is used as uiobject.
        /// When uiobject is not null then occured recursive raising event from down tree to up</param>
        public void RaiseDown(object sender, object uiobject = null)
        {
            // With no uiobject, propagation starts at the sender, which is handled before any
            // child.
            if (uiobject is null)
                uiobject = sender;

            // 1] Handle event on this object
            if (uiobject is IbbUIEvent)
                (uiobject as IbbUIEvent).OnUIEvent(sender, this);

            // 2] Sending raise to down of wisual tree
            var ch = bbApp.UI.TreeHelper.GetChildrenCount(uiobject);
            // Depth first: a node is handled before its children, and the children in index order
            // 0 to count-1. A count of 0 ends that branch.
            for(int i = 0; i < ch; i++)
            {
                var obj =bbApp.UI.TreeHelper.GetChild(uiobject, i);
                // The original sender is passed on, not the parent, so handlers always see who
                // raised the event.
                RaiseDown(sender, obj);
            }

        }


        /// <summary>
        ///  Raise event to the one visual UI element and handle instance of IbxUIEvent.
        /// </summary>
        /// <param name="sender">The original event raising sender</param>
        /// <param name="uiobject">UI visual object when event raized and where handling should be started. Parameter is optional in simple case = null and the sender is used as uiobject.
        /// When uiobject is not null then occured recursive raising event from down tree to up</param>
        public void RaiseTo(object sender, object uiobject)
        {

            // 1] Handle event on this object
            if (uiobject is IbbUIEvent)
                (uiobject as IbbUIEvent).OnUIEvent(sender, this);

        }

    }


    #region Defined events

    /// <summary>
    /// Goes down from the sender, so every descendant implementing IbbUIEvent can load itself from
    /// Data.
    /// </summary>
    public class bbUIEventLoadValues : bbUIEvent
    {

        object _data;
        public object Data => _data;

        /// <summary>
        /// Event for loading values into UI elements. Use as UI loading trigger. (update from data)
        /// </summary>
        /// <param name="data"></param>
        public bbUIEventLoadValues(object data)
        {
            _data = data;
        }

        /// <summary>
        ///  Raise event down of visual tree and handle instance of IbxUIEvent.
        /// </summary>
        /// <param name="sender">The original event raising sender</param>
        /// <param name="uiobject">UI visual object when event raized and where handling should be started. Parameter is optional in simple case = null and the sender is used as uiobject.
        /// When uiobject is not null then occured recursive raising event from down tree to up</param>
        public static void RaiseDownStatic(object sender, object data)
        {
            // Starts at the sender itself and then visits all its descendants.
            new bbUIEventLoadValues(data).RaiseDown(sender, null);
        }
    }

    /// <summary>
    /// Goes down the same way as the load event, so every descendant gets to hand over its values
    /// through Data.
    /// </summary>
    public class bbUIEventSaveValues : bbUIEvent
    {

        object _data;
        public object Data => _data;

        /// <summary>
        /// Event for saving values from UI elements. Use as UI presentation trigger. (So for get values of UI the tree)
        /// </summary>
        /// <param name="data"></param>
        public bbUIEventSaveValues(object data)
        {
            _data = data;
        }

        /// <summary>
        ///  Raise event down of visual tree and handle instance of IbxUIEvent.
        /// </summary>
        /// <param name="sender">The original event raising sender</param>
        /// <param name="uiobject">UI visual object when event raized and where handling should be started. Parameter is optional in simple case = null and the sender is used as uiobject.
        /// When uiobject is not null then occured recursive raising event from down tree to up</param>
        public static void RaiseDownStatic(object sender, object data)
        {
            // Starts at the sender itself and then visits all its descendants.
            new bbUIEventSaveValues(data).RaiseDown(sender, null);
        }

    }

    /// <summary>
    /// Goes up from the sender, so each ancestor up to the root learns of the change.
    /// </summary>
    public class bbUIEventValueChanged : bbUIEvent
    {

        object _value;
        public object Value => _value;

        /// <summary>
        /// Single event for informing of changing of custom value
        /// </summary>
        /// <param name="data"></param>
        public bbUIEventValueChanged(object value)
        {
            _value = value;
        }

        /// <summary>
        /// Raise event up  visual tree and handle instance of IbxUIEvent.
        /// </summary>
        /// <param name="sender">The original event raising sender</param>
        /// <param name="uiobject">UI visual object when event raized and where handling should be started. Parameter is optional in simple case = null and the sender is used as uiobject.
        /// When uiobject is not null then occured recursive raising event from down tree to up</param>
        public static void RaiseUpStatic(object sender, object value)
        {
            // The sender's own handler runs first, then each parent in turn.
            new bbUIEventValueChanged(value).RaiseUp(sender, null);
        }

    }

    #endregion

}
