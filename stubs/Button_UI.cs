// Replaces CodeMonkey.Utils.Button_UI, outside code that no registry serves: a UI button whose
// owner sets what a click, the mouse going over it and the mouse leaving it do; the host calls them.
using System;

namespace CodeMonkey.Utils
{
    public class Button_UI : UnityEngine.MonoBehaviour
    {
        public Action ClickFunc;
        public Action MouseOverOnceFunc;
        public Action MouseOutOnceFunc;
    }
}
