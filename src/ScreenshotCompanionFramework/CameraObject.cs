/*
 * Inspector entry that pairs a camera GameObject with a hotkey; deleteQuestion stays hidden.
 */
using System;
using UnityEngine;

namespace ScreenshotCompanionFramework
{
    [Serializable]
    public class CameraObject
    {
        #region Fields

        public GameObject cam;
        [HideInInspector]
        public bool deleteQuestion;
        public KeyCode hotkey;

        #endregion
    }
}
