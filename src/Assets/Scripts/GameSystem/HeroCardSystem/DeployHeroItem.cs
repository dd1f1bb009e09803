using UnityEngine;
using System;
using Y4;
using I10NLibrary.Extensions;

/// <summary>
/// Mod 伙伴卡牌奔跑节目列表上阵对象 
/// </summary>
public class DeployHeroItem : HeroItemBase
{ 
    /// <summary>
    /// 上的icon图标对象GameObject
    /// </summary>
    public GameObject selectedGo;

    /// <summary>
    /// 是否已上阵
    /// </summary>
    protected bool isUp;

    /// <summary>
    /// Mod 设置上阵或下阵状态, 左侧伙伴型号和右侧伙伴的状态添加是动态的, 初始化的时候是没有的
    /// 左下侧动态生成的伙伴马上进入上阵状态, 扩展了基类
    /// </summary>
    /// <param name="instHero"></param>
    /// <param name="_isUp"></param>
    /// <param name="onItemClick"></param>
    public void SetInfo(VoInstHero instHero, bool _isUp = false, Action<HeroItemBase> onItemClick = null)
    {
        base.SetInfo(instHero, null);
        isUp = _isUp;
        if (isUp)//左下侧; 生成的伙伴初始就是上阵状态
        {
            UpHero(autoUp: true);
        }
    }

    /// <summary>
    /// 此处 点击 的是 UpHero(false, true);
    /// </summary>
    public override void OnClick()
    {
        SoundManager.clickSound();
        UpHero(false, true);//Hot 图标选中 设置图标出现框状态
    }

    /// <summary>
    /// Mod: 何时调用 在列表 源头点击图标 UpHero(false / true), 在列表伙伴被选中后 再点击, 此时已在上阵状态, 再点击就是 下阵状态
    /// </summary>
    /// <param name="autoUp">true Mod 模型创建后自动上阵(默认伙伴); false Mod 点击图标响应   </param>
    public virtual void UpHero(bool autoUp = true, bool createModel = false)//Mod 响应点击或默认， 操作 上阵状态开关 
    {
        if (!isUp)
        {
            //Mod 已上阵人员的数量
            if (DeployCtrl.Instance.modelList.Count == 6)
            {
                return;
            }

            if (DeploySystem.Instance.Function.id == 71 + "" && DeployCtrl.Instance.modelList.Count >= 3)
            {
                MessageBox.ShowSingle("已达最大上阵人数".@_());
                return;
            }
            if (DeploySystem.Instance.Function.id == 78 + "" && DeployCtrl.Instance.modelList.Count >= 1)
            {
                MessageBox.ShowSingle("已达最大上阵人数".@_());
                return;
            }
        }
        else if (!autoUp && GuideHandler.guideObj != null)//上阵新手引导模式下， 教学过程不允许下阵
        {
            return;
        }
        if (!autoUp)//Mod: 点击图标 响应 ; 无条件更改
        {
            isUp = !isUp;
        }
        selectedGo.SetActive(isUp);
        if (createModel)
        {
            DeployCtrl.Instance.DownOrUpHandler(InstHero, isUp, autoUp); //Mod isUp 上阵 DeployCtrl 类
        }
    }

    public virtual void DownHero()
    {
        isUp = false;
        selectedGo.SetActive(false);
    }
}
