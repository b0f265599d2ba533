// Stand-in for the UI packages the scripts call: UnityEngine.UI (Text, Slider), TextMesh Pro's
// TMP_InputField (TMPro), and the store service of UnityEngine.UDP. Plain .NET code: no drawing, and
// no store on this machine, so the store always answers that it failed to initialize.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace TMPro
{
    using System;
    using UnityEngine;

    public class TMP_InputField : Behaviour
    {
        public string text = "";

        /// <summary>A key event types its character; backspace deletes the last one.</summary>
        public void ProcessEvent(Event e)
        {
            if (e.keyCode == KeyCode.Backspace) text = text.Substring(0, Math.Max(text.Length - 1, 0));
            else if (e.character != 0) text += e.character;
        }

        /// <summary>Nothing is drawn here, so there is no label to update.</summary>
        public void ForceLabelUpdate() { }
    }
}

namespace UnityEngine.UDP
{
    public class UserInfo { }

    public class AppInfo { }

    public interface IInitListener
    {
        void OnInitialized(UserInfo userInfo);
        void OnInitializeFailed(string message);
    }

    public static class StoreService
    {
        /// <summary>There is no store here: the listener is always told that initialization failed.</summary>
        public static void Initialize(IInitListener listener, AppInfo appInfo = null) =>
            listener.OnInitializeFailed("no store on this machine (UDP stand-in)");
    }
}
