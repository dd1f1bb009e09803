/*
 * Adds one ThoseYearItem copy to the grid for each DictOldYears entry, passes each the same
 * response, then lays the grid out.
 */
using UnityEngine;
using Y4;
using System.Collections.Generic;

public class ThoseYearHandler : MonoBehaviour {

    public UIGrid grid;
    public ThoseYearItem yearItem;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void SetInfo(ReponseBody data) {
        // Reads the first singleParam element, so an empty list throws here.
        print(data.singleParam[0].indexOrder);
        List<DictOldYears> dictOldYears = DictManager.GetObjcetListByClass<DictOldYears>();
        for (int i = 0; i < dictOldYears.Count; i++) {
            GameObject go = NGUITools.AddChild(grid.gameObject, yearItem.gameObject);

            go.GetComponent<ThoseYearItem>().SetInfo(dictOldYears[i], data);
        }



        grid.Reposition();

    }
    /// <summary>
    /// Orders by indexOrder from high to low, e.g. 5 before 3; equal values return 1 rather than 0.
    /// </summary>
    int SortList(DictOldYears aa, DictOldYears bb) {
        if (aa.indexOrder > bb.indexOrder) {
            return -1;
        } else {
            return 1;
        }
    }

}
