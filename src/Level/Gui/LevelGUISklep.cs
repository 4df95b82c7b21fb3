/*
 * Shows the boss currency held by AchievementsSystem, refreshed every frame, and sets the
 * scrollbar to 0 on the first Update after Start.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace LevelGui
{
    public class LevelGUISklep : MonoBehaviour
    {
        public Text BossValutalabel;

        [System.NonSerialized]
        public LevelGUISklepItem SelectedItem;

        public Scrollbar Scroll;
        private Boolean ResetScroll;

        void Start()
        {
            ResetScroll = true;
        }

        void OnEnable()
        {

        }

        void Update()
        {
            BossValutalabel.text = AchievementsSystem.Instance.BossWaluta.ToString();

            if (ResetScroll)
            {
                Scroll.value = 0.0f;
                ResetScroll = false;
            }
        }
    }
}
