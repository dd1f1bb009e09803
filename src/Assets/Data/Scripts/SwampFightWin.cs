/*
 * Plays a pop-in animation when the reward panel opens, then fills a grid with one reward item per
 * reward entry. Clicking the panel fades and shrinks it. It then advances the swamp fight result
 * flow through `SwampFightResult.Instance.MakeProgress` and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class SwampFightWin : MonoBehaviour {
  public UIGrid grid;
  public GameObject item;
  void Start() {
    StartCoroutine(OpenUI());
  }

  IEnumerator OpenUI() {
    // The panel starts at zero scale and invisible. It then fades in while growing past full size
    // to 1.2, and after 0.3 seconds settles back to 1, which gives an overshoot "pop".
    transform.localScale = new Vector3(0, 0, 0);
    TweenAlpha.Begin(gameObject, 0.01f, 0);
    TweenAlpha.Begin(gameObject, 0.3f, 1);
    TweenScale.Begin(gameObject, 0.3f, new Vector3(1.2f, 1.2f, 1f));

    yield return new WaitForSeconds(0.3f);
    TweenScale.Begin(gameObject, 0.1f, Vector3.one);
  }

  public void SetInfo(ArrayList rewardList) {
    // Old items are removed first, so calling `SetInfo` again replaces the list rather than
    // appending to it.
    Common.ClearChildren(grid.gameObject);
    foreach (DictAbyssReward dict in rewardList) {
      GameObject go = Instantiate(item) as GameObject;
      Common.AddChild(grid.gameObject, go);
      RewardItem ri = go.GetComponent<RewardItem>();
      // The numeric reward fields are turned into strings by concatenating them with an empty
      // string, because `RewardItem.SetInfo` takes text.
      ri.SetInfo(dict.conditionTypeId + "", dict.conditionObj + "", dict.conditionValue + "", true);
    }
    grid.Reposition();
  }

  void OnClick() {
    SoundManager.clickSound();
    StartCoroutine(CloseUI());
  }

  IEnumerator CloseUI() {
    TweenAlpha.Begin(gameObject, 0.2f, 0);
    TweenScale.Begin(gameObject, 0.2f, Vector3.zero);
    yield return new WaitForSeconds(0.2f);

    // `MakeProgress` runs only after the 0.2 second close tween has finished, and just before this
    // object is destroyed.
    SwampFightResult.Instance.MakeProgress();
    Destroy(gameObject);
  }
}
