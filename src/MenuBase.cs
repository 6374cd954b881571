/*
 * Base class for menus that can open an options panel over themselves. CreateOptions instantiates
 * the options prefab once under OptionsItemHolderGO and passes it GH and this menu. RemoveOptions
 * plays the panel's Hide animation and destroys it after 0.3 s of real time. A null OptionsMenuGO
 * means no panel exists, so repeated create or remove calls do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuBase : BaseUI
{
    public GameObject OptionsItemHolderGO;
    /// <summary>
    /// The live options panel instance; null means none is open, and both CreateOptions and
    /// RemoveOptions check it first.
    /// </summary>
    protected GameObject OptionsMenuGO;

    public override void Start()
    {
        base.Start();
    }

    protected void CreateOptions()
    {
        if (OptionsMenuGO == null)
        {
            OptionsMenuGO = Instantiate(Resources.Load("UI/UI_Objects/OptionsMenu/OptionsMenu")) as GameObject;
            RectTransform transform = OptionsMenuGO.transform as RectTransform;
            transform.SetParent(OptionsItemHolderGO.transform, true);
            transform.anchoredPosition = new Vector2(-540, -50);           
            transform.localScale = new Vector3(1, 1, 1);

            OptionsMenu optionsMenu = OptionsMenuGO.GetComponent<OptionsMenu>();
            // These are set right after Instantiate and before the panel's Start runs; its
            // LoadSettings reads GH there.
            optionsMenu.GH = GH;
            optionsMenu.HolderRef = this;
        }
    }
    
    protected void RemoveOptions()
    {
        if(OptionsMenuGO != null)
        {
            StartCoroutine("RemoveOptionsSeq");
        }
    }

    protected IEnumerator RemoveOptionsSeq()
    {
        if (OptionsMenuGO != null)
        {
            OptionsMenuGO.GetComponent<Animator>().SetTrigger("Hide");

            // Real time is used because the pause menu sets Time.timeScale to 0, so a scaled wait
            // would never finish.
            var pauseEndTime = Time.realtimeSinceStartup + 0.3f;
            while (Time.realtimeSinceStartup < pauseEndTime)
            {
                yield return null;
            }

            Destroy(OptionsMenuGO);
            OptionsMenuGO = null;

            StopCoroutine("RemoveOptionsSeq");
        }

        yield return null;
    }
}
