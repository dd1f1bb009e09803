/*
 * Places hero models on a six-slot formation and keeps three views of it in step. modelList holds
 * the deployed models, positionDic maps each slot index to the model standing there or to null,
 * and each ModelMoveCtrl carries its own Index. Requests to add or remove a hero come through
 * DownOrUpHandler, which builds or reuses a model in CreateModel, or hides one. Drags come through
 * MoveEndHandler, which swaps slots, and CrossHandler, which only reports the hovered slot to
 * DeploySystem. After each change to the lineup the summed fight value is recomputed and sent to
 * DeploySystem, and Awake must run before any handler because it builds the slot tables.
 */
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class DeployCtrl : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so callers such as the hero list items see null once
    /// this object is gone.
    /// </summary>
    public static DeployCtrl Instance;
    [System.NonSerialized]
    public List<ModelMoveCtrl> modelList;

    /// <summary>
    /// Local positions of the six slots, indexed 0 to 5: even indices sit at y 0.18 and odd ones at
    /// y -0.9, in three column pairs whose x falls from about 2.6 to 0.1.
    /// </summary>
    private List<Vector3> positionList;
    /// <summary>
    /// Maps a slot index to the model GameObject standing there, or to null when the slot is empty;
    /// its keys are exactly 0 to 5, matching positionList.
    /// </summary>
    private Dictionary<int, GameObject> positionDic;
    /// <summary>
    /// Keyed by heroId; a model taken down is hidden, not destroyed, so deploying the same hero
    /// again reactivates the cached object.
    /// </summary>
    private Dictionary<string, GameObject> modelCache;


    /// <summary>
    /// DeployCtrl.Instance positionDic[n].transform.localPosition
    /// </summary>
    private void Awake()
    {
        Instance = this;

        positionList = new List<Vector3> 
        {
            new Vector3(2.6f, 0.18f, 0f),
            new Vector3(2.36f, -0.9f, 0f),
            new Vector3(1.45f, 0.18f, 0f),
            new Vector3(1.20f, -0.9f, 0f),
            new Vector3(0.31f, 0.18f, 0f),
            new Vector3(0.09f, -0.9f, 0f)
        };
        modelList = new List<ModelMoveCtrl>();
        positionDic = new Dictionary<int, GameObject>();
        modelCache = new Dictionary<string, GameObject>();
        // All six keys are added up front, so positionDic.Count is 6 and every positionDic[i]
        // lookup in the loops finds a key.
        positionDic.Add(0, null);
        positionDic.Add(1, null);
        positionDic.Add(2, null);
        positionDic.Add(3, null);
        positionDic.Add(4, null);
        positionDic.Add(5, null);
    }
    /// <summary>
    /// Snap radius in local units; adjacent slots are at least about 1.1 apart (slot 0 to slot 1 is
    /// about 1.106), so with 0.4 no point lies within range of two slots.
    /// </summary>
    public float radio = 0.4f;

    //Mod 移动结束响应
    public bool MoveEndHandler(ModelMoveCtrl moveItem)
    {
        // Finds the first other slot within radio of where the dragged model was dropped and swaps
        // the occupants; for example, a model at slot 1 dropped near slot 4, which holds B, ends
        // at slot 4 while B moves to slot 1. An empty target leaves slot 1 null. Returns false
        // when no slot is in range, leaving Index, position and positionDic untouched. The
        // original index is saved here because moveItem.Index is overwritten before the old slot
        // is refilled.
        int targetIndexKey = moveItem.Index;//移动者当前座次
        Transform itemTransform = moveItem.transform;

        for (int i = 0; i < positionDic.Count; i++)//不能用foreach， positionDic[i] 需要按自然顺序访问;
        {
            GameObject targetGo = positionDic[i];//targetGo:站位 n上的模型go
            // Skip the model's own slot, or dropping it back near where it started would count as
            // a move onto itself.
            if(i == moveItem.Index)
            {
                continue;
            }
            Vector3 position = positionList[i];//遍历查找
            float dis = Vector3.Distance(position, itemTransform.localPosition);//拖动者坐标 到 站位 n 坐标的距离
            if (dis <= radio)//如果两者距离在半径内
            {
                ModelMoveCtrl targetModelCtrl = null;
                if(targetGo != null)
                {
                    targetModelCtrl = targetGo.GetComponent<ModelMoveCtrl>();
                    if(targetModelCtrl != null)
                    {
                        // The occupant takes over the mover's old index here, before
                        // moveItem.Index changes below.
                        targetModelCtrl.Index = moveItem.Index;
                    }
                }
                moveItem.Index = i;//改变 座次
                itemTransform.localPosition = position;//锁定 拖动者 坐标

                if(targetGo != null)
                {
                    // Uses the occupant's updated Index, which now equals the mover's old slot.
                    targetGo.transform.localPosition = positionList[targetModelCtrl.Index];
                }

                positionDic[i] = moveItem.gameObject;//设置 站位 n 上模型为 moveItem
                // When the target slot was empty, targetGo is null, and this clears the old slot.
                positionDic[targetIndexKey] = targetGo;//原 站位 应设置为 目标模型

                // The fight value depends on each slot number, so a swap can change the total.
                CalculatePower();//再次计算 战力
                return true;
            }
        }
        return false;
    }

    //Mod 与模型交换位置/或列表上移动 响应
    public void CrossHandler(ModelMoveCtrl moveItem)
    {
        // Runs while a model is being dragged. It passes (current index, first other slot within
        // radio) to DeploySystem.CrossHandler, or -1 as the slot when the model is over none. No
        // state here changes.
        bool inEffectiveArea = false;//有效区
        Transform itemTransform = moveItem.transform;
        for (int i = 0; i < positionDic.Count; i++)
        {
            GameObject targetGo = positionDic[i];//遍历查找 站位 上的模型go
            if(i == moveItem.Index)
            {
                continue;
            }
            Vector3 position = positionList[i];//遍历查找 站位坐标
            float dis = Vector3.Distance(position, itemTransform.localPosition);//当前坐标 到 各个站位坐标
            if (dis <= radio)//如果距离在半径内
            {
                DeploySystem.Instance.CrossHandler(moveItem.Index, i);//当前模型坐标索引 与 站位坐标索引 交换
                inEffectiveArea = true;
                break;
            }
        }
        if (!inEffectiveArea)
        {
            DeploySystem.Instance.CrossHandler(moveItem.Index, -1);
        }
    }

    /// <summary>
    /// Mod isUp 上阵
    /// </summary>
    /// <param name="instHero"></param>
    /// <param name="isUp"></param>
    /// <param name="autoUp"></param>
    /// <param name="movedModel"></param>
    /// <param name="_posIndex"></param>
    //Mod 增减上阵模型
    public void DownOrUpHandler(VoInstHero instHero, bool isUp, bool autoUp, ModelMoveCtrl movedModel = null, int _posIndex = 0)
    {
        // posIndex is 1-based, and 0 means choose one here. The choice is the hero's saved slot
        // for the current fightTypeId when one exists and autoUp is set, and otherwise a slot
        // derived from defaultPosition. Taking a hero down hides its model, frees its slot and
        // tells DeploySystem.
        if (isUp)
        {
            int posIndex = _posIndex;
            if (posIndex == 0)
            {
                bool hasConf = DataLogic.getHeroIsOnPosition(instHero, DeploySystem.Instance.Function.fightTypeId.ToString());
                if (hasConf && autoUp)
                {
                    posIndex = int.Parse(DataLogic.getHeroOnPosition(instHero, DeploySystem.Instance.Function.fightTypeId.ToString()).position);
                }
                else
                {
                    DictHero heroData = DictManager.getDataById<DictHero>(instHero.heroId);
                    // Maps defaultPosition 1, 2, 3 to the 1-based slots 1, 3, 5, which are the
                    // 0-based slots 0, 2, 4 that GetTargetIndex also starts from.
                    posIndex = 2 * heroData.defaultPosition - 1;
                }
            }
            CreateModel(instHero, posIndex);//创建模型
        }
        else//模型 下阵
        {
            //上阵新手引导模式下， 教学过程不允许下阵
            if (GuideHandler.guideObj != null)
            {
                // Returning here also skips the DeploySystem.DownHero and CalculatePower calls, so
                // nothing changes while GuideHandler.guideObj is set.
                return;
            }

            //没有传入下阵模型， 遍历确定
            if (movedModel == null)
            {
                // Matches by heroId, and the first model with that id wins.
                foreach (ModelMoveCtrl model in modelList)
                    if (model.InstHero.heroId.Equals(instHero.heroId))
                    {
                        movedModel = model;
                        break;
                    }
            }

            //Mod 判断是否存在 并且剔除模型， 隐藏他 GameObject
            if(movedModel != null)
            {
                // The object stays in modelCache, so CreateModel can reactivate it later.
                modelList.Remove(movedModel);
                positionDic[movedModel.Index] = null;
                movedModel.gameObject.SetActive(false);
            }
            // Called even when no matching model was found.
            DeploySystem.Instance.DownHero(instHero);//DeploySystem类
        }
        CalculatePower();
    }
    /// <summary>
    /// Mod 计算当前战斗力
    /// </summary>
    private void CalculatePower()
    {
        // Sums each deployed model's fight value, passing its 1-based slot (Index + 1) because the
        // value depends on where the hero stands; an empty lineup sends 0.
        int power = 0;
        foreach (ModelMoveCtrl instHero in modelList)
        {
            power += HeroFightValueHandler.getFightValueConsiderKaer(instHero.InstHero, instHero.Index + 1);
        }
        DeploySystem.Instance.SetFightPower(power);
    }

    //Mod 创建模型
    private void CreateModel(VoInstHero instHero, int posIndex)
    {
        // posIndex is 1-based while positionDic and positionList are 0-based, so posIndex 3
        // addresses slot 2.
        int idx = posIndex - 1;

        //Mod 使用缓存中已存在的模型;
        GameObject go = null;
        if (modelCache.ContainsKey(instHero.heroId))
        {
            go = modelCache[instHero.heroId];//Heot 根据已加入缓存的伙伴模型Id得到模型
            // A cached object destroyed elsewhere compares equal to null under Unity's object
            // rules, so its entry is dropped and a fresh model is built below.
            if (go == null) 
            {
                modelCache.Remove(instHero.heroId);
            }
            else
            {
                go.SetActive(true);//Hot 设置当前伙伴为可选用的激活状态
            }
        }
        //Mod 缓存中不存在， 创建模型
        if (go == null)
        {
            Object obj = ResManager.getRes("hero/" + instHero.heroId);//Hot 根据模型id固定获得 res 文件
            go = Instantiate(obj) as GameObject;//Hot 实例化伙伴模型
            modelCache.Add(instHero.heroId, go);
            ParticleSystem[] ps = go.transform.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < ps.Length; i++)
            {
                // Particle size and lifetime shrink to 40% only on a freshly made instance;
                // reactivated cached models skip this block, so each object is scaled once.
                ps[i].startSize *= 0.4f;
                ps[i].startLifetime *= 0.4f;
            }

            BoxCollider mCollider = go.AddComponent<BoxCollider>();
            mCollider.isTrigger = true;
            mCollider.center = new Vector3(0, 0.4f, 0f);
            mCollider.size = new Vector3(0.6f, 0.9f, 0.5f);

            Common.AddChild(gameObject, go, false);
            Common.ChangeLayer(go, 9);
            go.transform.rotation = Quaternion.Euler(0f, 150f, 0f);
            Common.GetComponent<UIParticleDepth>(go);
        }
        //Mod 寻找移动者 加入 内存
        ModelMoveCtrl moveScript = Common.GetComponent<ModelMoveCtrl>(go);
        // Keeps a model from being listed, and so counted in CalculatePower, twice.
        if (!modelList.Contains(moveScript))
        {
            modelList.Add(moveScript);
        }
        // PositionDic 为职业对应位置关系
        //Mod 如果 职业位置 已经被占用 换个职业位置?
        if (positionDic[idx] != null)
        {
            // If the preferred slot is taken, GetTargetIndex searches for a free one, starting
            // from the hero's default slot.
            idx = GetTargetIndex(instHero);
        }
        // The Index, the position and the positionDic entry are set together so the three stay
        // consistent.
        moveScript.SetInfo(idx, instHero);
        go.transform.localPosition = positionList[idx];//设置模型坐标
        positionDic[idx] = go;//设置职业所在站位
    }
    /// <summary>
    /// Mod 获取上阵位置
    /// </summary>
    /// <param name="instHero"></param>
    /// <returns></returns>
    private int GetTargetIndex(VoInstHero instHero)
    {
        // Starts from the hero's default 0-based slot (defaultPosition 1, 2, 3 give 0, 2, 4) and
        // returns the first empty slot in a fixed order. From 0 it tries 0, 1, 4, 5, 2, 3; from 2
        // it tries 2, 3, 4, 5, 1, 0; from 4 it tries 4, 5, 3, 2, 1, 0. When no slot it tries is
        // empty, or defaultPosition gives another value, targetIndex stays 0.
        int targetIndex = 0;
        DictHero heroData = DictManager.getDataById<DictHero>(instHero.heroId);
        int idx = 2 * heroData.defaultPosition - 2;

        switch (idx)
        {
            case 0:
                if (positionDic[idx] == null)
                {

                    targetIndex = idx;
                }
                else if (positionDic[idx + 1] == null)
                {
                    targetIndex = idx + 1;
                }
                else if (positionDic[idx + 4] == null)
                {
                    targetIndex = idx + 4;
                }
                else if (positionDic[idx + 5] == null)
                {
                    targetIndex = idx + 5;
                }
                else if (positionDic[idx + 2] == null)
                {
                    targetIndex = idx + 2;
                }
                else if (positionDic[idx + 3] == null)
                {
                    targetIndex = idx + 3;
                }
                break;
            case 2:
                if (positionDic[idx] == null)
                {
                    targetIndex = idx;
                }
                else if (positionDic[idx + 1] == null)
                {
                    targetIndex = idx + 1;
                }
                else if (positionDic[idx + 2] == null)
                {
                    targetIndex = idx + 2;
                }
                else if (positionDic[idx + 3] == null)
                {
                    targetIndex = idx + 3;
                }
                else if (positionDic[idx - 1] == null)
                {
                    targetIndex = idx - 1;
                }
                else if (positionDic[idx - 2] == null)
                {
                    targetIndex = idx - 2;
                }
                break;
            case 4:
                if (positionDic[idx] == null)
                {
                    targetIndex = idx;
                }
                else if (positionDic[idx + 1] == null)
                {
                    targetIndex = idx + 1;
                }
                else if (positionDic[idx - 1] == null)
                {
                    targetIndex = idx - 1;
                }
                else if (positionDic[idx - 2] == null)
                {
                    targetIndex = idx - 2;
                }
                else if (positionDic[idx - 3] == null)
                {
                    targetIndex = idx - 3;
                }
                else if (positionDic[idx - 4] == null)
                {
                    targetIndex = idx - 4;
                }
                else if (positionDic[idx - 5] == null)
                {
                    targetIndex = idx - 5;
                }
                break;
        }

        return targetIndex;
    }

    private void OnDestroy()
    {
        // Nulling Instance drops the static reference to this destroyed component;
        // UnloadUnusedAssets then frees loaded assets that nothing references any more.
        Instance = null;
        modelList = null;
        positionList = null;
        positionDic = null;
        modelCache = null;
        Resources.UnloadUnusedAssets();
    }
}
