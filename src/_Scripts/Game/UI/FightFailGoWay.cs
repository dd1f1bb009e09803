/*
 * A button on the battle-failure screen. It shows the game UI again, opens a function chosen by
 * the GameObject's exact name, plays a click sound, and for "goHero" also loads the town scene and
 * removes itself from the game UI.
 */
using UnityEngine;
using I10NLibrary.Extensions;

public class FightFailGoWay : MonoBehaviour
{

    void OnClick()
    {
        GameUiHandler.instance.ShowOrHideUi(true);
        // Any other name opens no function but still runs ClickHandler.
        if (gameObject.name == "goGetHero") 
            FunctionManager.open(13);
        else if (gameObject.name == "goHero")
            FunctionManager.open(3);
        else if (gameObject.name == "goKaer")
            FunctionManager.open(9);
        ClickHandler();
    }

    void ClickHandler()
    {
        SoundManager.clickSound();
        if (gameObject.name == "goHero")
        {
            SceneManager.LoadScene(SceneName.town);
            GameUiHandler.instance.RemoveToGameUi(gameObject, 0);
        }
    }

}
