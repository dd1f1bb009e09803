/*
 * Highlights a 3D model while it is touched and opens a game function when it is tapped. Start
 * records each renderer's original shader names across the hierarchy. Touch start switches every
 * material to the highlight shader, and touch up restores the recorded names by position. The
 * EasyTouch handlers are added in OnEnable and removed in both OnDisable and OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelTapCtrl : MonoBehaviour {

    /// <summary>
    /// Function opened through FunctionManager.open when the model is tapped.
    /// </summary>
    public int functionId;

    public bool useHightLight = true;

    /// <summary>
    /// Shader names per renderer, in material order; restoring relies on that order and count
    /// staying the same.
    /// </summary>
    private Dictionary<Transform, List<string>> oldShaderDic;

    private Shader newShader;

    void OnEnable()
    {
        EasyTouch.On_TouchStart += EasyTouch_On_TouchStart;
        EasyTouch.On_TouchUp += EasyTouch_On_TouchUp;
        EasyTouch.On_SimpleTap += EasyTouch_On_SimpleTap;
    }

    void Start()
    {
        newShader = Shader.Find("Hero/HightLight");

        oldShaderDic = new Dictionary<Transform, List<string>>();
        CollectShader(transform);
    }

    /// <summary>
    /// Walks the hierarchy depth-first. Reading renderer.materials gives the renderer its own
    /// material instances, so the later sharedMaterials edits affect only this model.
    /// </summary>
    void CollectShader(Transform tran)
    {
        if (tran.renderer != null)
        {
            Material[] mats = tran.renderer.materials;
            List<string> shaderList = new List<string>();
            foreach (Material mat in mats)
            {
                shaderList.Add(mat.shader.name);
            }
            oldShaderDic.Add(tran, shaderList);
        }

        if (tran.childCount == 0) return;

        for (int i = 0; i < tran.childCount; i++)
        {
            CollectShader(tran.GetChild(i));
        }
    }

    void EasyTouch_On_TouchUp(Gesture gesture)
    {
        if (gesture.pickObject == this.gameObject)
        {
            SetShader(false);
        }
    }

    void EasyTouch_On_TouchStart(Gesture gesture)
    {
        if (gesture.pickObject == this.gameObject)
        {
            SetShader(true);
        }
    }

    void EasyTouch_On_SimpleTap(Gesture gesture)
    {
        // Taps are ignored while the pointer is over an NGUI element, so UI clicks do not reach
        // the model.
        if (gesture.pickObject == this.gameObject && UICamera.hoveredObject == null)
        {
            OpenUI();
        }
    }

    void OpenUI()
    {
        // Debounce shared through SystemManager.clickTime: with a last click at 10.0 s, a tap at
        // 10.3 s is ignored.
        if (Time.time - SystemManager.clickTime < 0.5f)
        {
            return;
        }
        SystemManager.clickTime = Time.time;
        if (!GuideTownMoveHelper.isCheckGuide)
        {
            FunctionManager.open(functionId);
        }
    }

    void SetShader(bool highLight)
    {
        // Returns early if Start has not yet built the dictionary.
        if (!useHightLight || oldShaderDic == null) return;

        if (highLight)
        {
            foreach (KeyValuePair<Transform, List<string>> dic in oldShaderDic)
            {
                if (dic.Key.renderer != null)
                {
                    Material[] mats = dic.Key.renderer.sharedMaterials;
                    foreach (Material mat in mats)
                    {
                        mat.shader = newShader;
                    }
                }
            }
        }
        else
        {
            foreach (KeyValuePair<Transform, List<string>> dic in oldShaderDic)
            {
                if (dic.Key.renderer != null)
                {
                    // The index walks the stored names in step with the materials, and each shader
                    // is found again by name.
                    int index = 0;
                    Material[] mats = dic.Key.renderer.sharedMaterials;
                    foreach (Material mat in mats)
                    {
                        mat.shader = Shader.Find(dic.Value[index]);
                        index++;
                    }
                }
            }
        }
    }

    void OnDisable()
    {
        OnRemoveEvent();
    }

    void OnDestroy()
    {
        OnRemoveEvent();
    }

    /// <summary>
    /// Removing a handler that is not subscribed does nothing, so being called from both OnDisable
    /// and OnDestroy is harmless.
    /// </summary>
    void OnRemoveEvent()
    {
        EasyTouch.On_TouchStart -= EasyTouch_On_TouchStart;
        EasyTouch.On_TouchUp -= EasyTouch_On_TouchUp;
        EasyTouch.On_SimpleTap -= EasyTouch_On_SimpleTap;
    }
}
