/*
 * Fills the rank-tier panel by giving each ladder-rank dictionary entry, in list order, to the
 * item at the same index, so itemList needs at least as many items as there are entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TTPlayerTypeHandler : MonoBehaviour {
    public TTPlayerTypeItem[] itemList;
    public void SetInfo() {
        IList<DictLadderRank> l = DictManager.GetObjcetListByClass<DictLadderRank>();
        for (int i = 0; i < l.Count; i++) {
            itemList[i].SetInfo(l[i]);
        }
    }
}
