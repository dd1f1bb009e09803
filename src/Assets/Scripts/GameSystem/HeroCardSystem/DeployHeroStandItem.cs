/*
 * Shows a slot marker's two highlight states. Selecting hides effGo and shows circleBg as
 * standSelect2, crossing shows circleBg as standSelect1, clearing either state hides circleBg, and
 * deselecting also restores effGo.
 */
using UnityEngine;

public class DeployHeroStandItem : MonoBehaviour
{
    public UISprite circleBg;
    public GameObject effGo;

    private void Awake()
    {
        circleBg.gameObject.SetActive(false);
    }
    public void OnSelected(bool selected)
    {
        if (selected)
        {
            effGo.SetActive(false);
            circleBg.gameObject.SetActive(true);
            circleBg.spriteName = "standSelect2";
        }
        else
        {
            effGo.SetActive(true);
            circleBg.gameObject.SetActive(false);
        }
    }
    public void OnCrossed(bool crossed)
    {
        if (crossed)
        {
            circleBg.gameObject.SetActive(true);
            circleBg.spriteName = "standSelect1";
        }
        else
        {
            circleBg.gameObject.SetActive(false);
        }
    }
}
