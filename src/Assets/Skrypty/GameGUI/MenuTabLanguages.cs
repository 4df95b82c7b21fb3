/*
 * Fills Content with one button per language listed in LangMenager.Instance.DostepneJezyki, using
 * ButtonLang as the template. It also shows the current language every frame. Each button's label
 * holds the language name, and MenuTablanguageButton applies that name when clicked.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace GameGUI
{
    public class MenuTabLanguages : MonoBehaviour 
    {
        public Text CurrentCang;
        public GameObject Content;
        public GameObject ButtonLang;
        public MenuTabLanguages()

        {
        }

        /// <summary>
        /// Existing language buttons are destroyed first, so calling this again rebuilds the list
        /// instead of adding duplicates. The destroy and create calls both pass
        /// EPoolOptions.DontUsePool.
        /// </summary>
        private void SetLanguages()
        {
            List<string> Tmp = LangMenager.Instance.DostepneJezyki;
            List<MenuTablanguageButton> Tmp2 = new List<MenuTablanguageButton>();
            Content.GetComponentsInChildren<MenuTablanguageButton>(Tmp2);
            for(int i=0;i<Tmp2.Count;i++)
            {
                ObjectPoolManager.DestroyPooled(Tmp2[i].gameObject,EPoolOptions.DontUsePool);
            }

            for(int i=0;i<Tmp.Count;i++)
            {
                GameObject Tmp3 = ObjectPoolManager.CreatePooled(ButtonLang,Vector3.zero,Quaternion.identity,EPoolOptions.DontUsePool);
                // Activated explicitly so the copy shows even if ButtonLang itself is inactive.
                Tmp3.SetActive(true);
                Tmp3.transform.SetParent(Content.transform);
                // SetParent keeps the world scale by default, which can change the local scale
                // under a scaled canvas. Resetting it to 1 gives every button the template's size.
                Tmp3.transform.localScale = new Vector3(1.0F,1.0F,1.0F);
                MenuTablanguageButton Clas = Tmp3.GetComponent<MenuTablanguageButton>();
                Clas.LangName.text = Tmp[i];
            }
        }

        void Start()
        {
            SetLanguages();
        }
        // Update is called once per frame
        void Update()
        {
            // Read every frame, so the label follows a change made by any language button without
            // any event wiring.
            CurrentCang.text = LangMenager.Instance.Jezyk;
        }
    }
}
