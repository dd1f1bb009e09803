/*
 * Keeps one hero with everything that hangs off it. The Add methods put skills, equips,
 * enchantments, awakenings and awakening tasks into lists, replacing any entry with the same key.
 * The lookup methods find entries by the table row or equip they belong to. dictHero, dictRp and
 * maxExp query the tables on every read instead of storing a row.
 */
using System.Collections;
using System.Collections.Generic;
using Y4;

/// <summary>
/// A hero of the player as the client keeps it: the server's InstHero with its table rows,
/// skills, worn equips and their enchantments, yellow points and awakening.
/// </summary>
public class VoInstHero : InstHero
{
    private List<InstEquipMagic> magicList = new List<InstEquipMagic>();
    private InstYellowPoint yellowPoint;

    public VoInstHero(string pid)
    {
        this.pid = pid;
    }

    public List<InstHeroSkill> skillList { get; set; } = new List<InstHeroSkill>();

    public List<InstHeroEquip> equipList { get; set; } = new List<InstHeroEquip>();

    public List<InstHeroAwaken> awakenList { get; set; } = new List<InstHeroAwaken>();

    public List<InstHeroAwakenTask> awakenTaskList { get; set; } = new List<InstHeroAwakenTask>();

    //上一场战斗的击杀数
    public int KillNum { get; set; }

    public DictHero dictHero
    {
        get { return DictManager.getDataById<DictHero>(heroId); }
    }

    public DictRp dictRp
    {
        get { return DictManager.getDataById<DictRp>(rpId); }
    }

    //升到下一级的累计经验；跟随 level，复制英雄时(DataLogic.setValueToObj)的赋值不改变它
    public string maxExp
    {
        get
        {
            // int.Parse throws when level is not a whole number.
            ArrayList list = DictManager.findData<DictHeroLevelUp>(new string[] { "level" }, new object[] { int.Parse(level) });
            // Example: level "12" with a table row for 12 gives that row's exp as a string; with
            // no such row, the hero's own exp is returned.
            return list.Count > 0 ? (list[0] as DictHeroLevelUp).exp + string.Empty : exp;
        }
        private set { }
    }

    public void AddHeroSkill(InstHeroSkill skill)
    {
        // Removing by pid first means a resent skill replaces the old one, and the new copy goes
        // to the end of the list.
        skillList.RemoveAll(a => a.pid == skill.pid);
        skillList.Add(skill);
    }

    public void AddHeroEquip(InstHeroEquip equip)
    {
        equipList.RemoveAll(a => a.pid == equip.pid);
        equipList.Add(equip);
    }

    public void AddHeroMagic(InstEquipMagic magic)
    {
        magicList.RemoveAll(a => a.pid == magic.pid);
        magicList.Add(magic);
    }

    public void AddHeroYellow(InstYellowPoint yellow)
    {
        yellowPoint = yellow;
    }

    public void AddHeroAwaken(InstHeroAwaken awaken)
    {
        // This list is keyed by heroId, so it holds at most one awakening per heroId.
        awakenList.RemoveAll(a => a.heroId == awaken.heroId);
        awakenList.Add(awaken);
    }

    public void AddHeroAwakenTask(InstHeroAwakenTask task)
    {
        awakenTaskList.RemoveAll(a => a.awakenTaskId == task.awakenTaskId);
        awakenTaskList.Add(task);
    }

    //该配置装备(DictHeroEquip)穿戴后的实例
    public InstHeroEquip GetHeroEquip(DictHeroEquip dict)
    {
        return equipList.Find(a => a.equipId == dict.id);
    }

    //装备的附魔，附魔的 equipId 是装备实例的 pid
    public InstEquipMagic getHeroEquipMagic(InstHeroEquip equip)
    {
        // This lets the possibly null result of GetHeroEquip be passed straight in.
        if (equip == null)
        {
            return null;
        }
        return magicList.Find(a => a.equipId == equip.pid);
    }

    public InstHeroSkill GetSkill(DictSkill dict)
    {
        return skillList.Find(a => a.skillId == dict.id);
    }

    public InstYellowPoint getYellowPoint()
    {
        return yellowPoint;
    }
}
