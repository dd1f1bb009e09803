/*
 * Fills one skill's name and description labels, and prefixes both with the same NGUI colour tag.
 */
using UnityEngine;

public class HeroSkillIntroduce : MonoBehaviour
{

    public UILabel nameLb;

    public UILabel introduceLb;

    public void SetInfo(Y4.InstHeroSkill skill, DictSkill dict)
    {
        this.nameLb.text = "[EAE0B5]" + dict.skillName;
        if (skill != null)
        {
             this.introduceLb.text = "[EAE0B5]" + HerosLogic.GetSkillDescriptForKorea(dict,int.Parse(skill.level));
        }
        else
        {
            // Without a skill instance, the table's fixed description is used instead of a
            // level-based one.
            this.introduceLb.text = "[EAE0B5]" + dict.description;
        }
    }

}
