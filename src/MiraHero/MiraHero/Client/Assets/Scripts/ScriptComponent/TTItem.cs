/*
 * Drives one card in a three-slot lineup display. Awake caches the card's state, power and result
 * widgets, plus each hero slot's head texture, level, name and state label. It also records the
 * card's local y and z. Init resets the card to a prompt whose text depends on whether type is
 * Self, and hides all slots. SetInfo stores a lineup and fills the slots through SetHero;
 * MoveToPostion slides the card to x = 0 while fading it in; and SetFightResult swaps the power
 * text for a win or loss sprite. Awake must have run before the other methods, which all use the
 * cached references.
 */
using System.Collections;
using UnityEngine;
using Y4;

public class TTItem : MonoBehaviour
{
	public TTItemType type;

	private UILabel stateLb;

	private UILabel fightLb;

	private UILabel fightValueLb;

	private UISprite winOrFaile;

	private GameObject hero1;

	private UILabel hero1Level;

	private UILabel hero1Name;

	private UITexture hero1Texture;

	private UILabel hero1StateLb;

	private GameObject hero2;

	private UILabel hero2Level;

	private UILabel hero2Name;

	private UITexture hero2Texture;

	private UILabel hero2StateLb;

	private GameObject hero3;

	private UILabel hero3Level;

	private UILabel hero3Name;

	private UITexture hero3Texture;

	private UILabel hero3StateLb;

	public TTItemInfo itemInfo;

	/// <summary>
	/// Local y and z captured in Awake; MoveToPostion holds them fixed so the slide changes only x.
	/// </summary>
	private float y;

	private float z;

	/// <summary>
	/// Lineup last passed to SetInfo, kept exactly as given, null included; its entries are read as
	/// InstHero.
	/// </summary>
	public ArrayList heroList;

	public ArrayList posList;

	private void Awake()
	{
		this.stateLb = base.transform.FindChild("stateLabel").GetComponent<UILabel>();
		this.fightLb = base.transform.FindChild("fightLb").GetComponent<UILabel>();
		this.fightValueLb = base.transform.FindChild("fightValueLb").GetComponent<UILabel>();
		this.winOrFaile = base.transform.FindChild("winOrFaile").GetComponent<UISprite>();
		this.hero1 = base.transform.FindChild("hero1").gameObject;
		this.hero1Texture = this.hero1.transform.FindChild("head").GetComponent<UITexture>();
		// Head textures start empty so a slot shows no portrait until SetHero assigns one.
		this.hero1Texture.mainTexture = null;
		this.hero1Level = this.hero1.transform.FindChild("levelLb").GetComponent<UILabel>();
		this.hero1Name = this.hero1.transform.FindChild("nameLb").GetComponent<UILabel>();
		this.hero1StateLb = this.hero1.transform.FindChild("stateLb").GetComponent<UILabel>();
		this.hero2 = base.transform.FindChild("hero2").gameObject;
		this.hero2Texture = this.hero2.transform.FindChild("head").GetComponent<UITexture>();
		this.hero2Texture.mainTexture = null;
		this.hero2Level = this.hero2.transform.FindChild("levelLb").GetComponent<UILabel>();
		this.hero2Name = this.hero2.transform.FindChild("nameLb").GetComponent<UILabel>();
		this.hero2StateLb = this.hero2.transform.FindChild("stateLb").GetComponent<UILabel>();
		this.hero3 = base.transform.FindChild("hero3").gameObject;
		this.hero3Texture = this.hero3.transform.FindChild("head").GetComponent<UITexture>();
		this.hero3Texture.mainTexture = null;
		this.hero3Level = this.hero3.transform.FindChild("levelLb").GetComponent<UILabel>();
		this.hero3Name = this.hero3.transform.FindChild("nameLb").GetComponent<UILabel>();
		this.hero3StateLb = this.hero3.transform.FindChild("stateLb").GetComponent<UILabel>();
		this.y = base.transform.localPosition.y;
		this.z = base.transform.localPosition.z;
	}

	public void Init()
	{
		if (this.type == TTItemType.Self)
		{
			// The bracketed hex prefix is an NGUI colour tag, so Self and enemy cards show their
			// prompts in different colours.
			this.stateLb.text = "[61EA17]" + CharConfig.Instance.ttClickSet;
		}
		else
		{
			this.stateLb.text = "[FFFFFF]" + CharConfig.Instance.ttEnemySeting;
		}
		this.fightLb.text = string.Empty;
		this.fightValueLb.text = string.Empty;
		this.winOrFaile.spriteName = string.Empty;
		this.hero1.SetActive(false);
		this.hero2.SetActive(false);
		this.hero3.SetActive(false);
	}

	public void MoveToPostion()
	{
		// Each call adds fresh TweenAlpha and TweenPosition components rather than reusing
		// existing ones; both run together for one second, from the current x to 0.
		TweenAlpha tweenAlpha = base.gameObject.AddComponent<TweenAlpha>();
		tweenAlpha.from = 0f;
		tweenAlpha.to = 1f;
		tweenAlpha.duration = 1f;
		TweenPosition tweenPosition = base.gameObject.AddComponent<TweenPosition>();
		tweenPosition.from = new Vector3(base.transform.localPosition.x, this.y, this.z);
		tweenPosition.to = new Vector3(0f, this.y, this.z);
		tweenPosition.duration = 1f;
		tweenAlpha.PlayForward();
		tweenPosition.PlayForward();
	}

	public void SetInfo(ArrayList heroList, ArrayList posList, string fight)
	{
		// The fields take the caller's reference before the null replacement below, so
		// this.heroList can stay null while the local becomes an empty list.
		this.heroList = heroList;
		this.posList = posList;
		if (heroList == null)
		{
			heroList = new ArrayList();
		}
		// Counts 0 to 3 fill that many slots in order and pass null for the rest. For example, two
		// heroes fill slots 0 and 1 and show slot 2 as unselected. A count above 3 matches no
		// branch, so no slot is touched.
		if (heroList.Count == 0)
		{
			this.SetHero(null, 0);
			this.SetHero(null, 1);
			this.SetHero(null, 2);
		}
		else if (heroList.Count == 1)
		{
			this.SetHero(heroList[0] as InstHero, 0);
			this.SetHero(null, 1);
			this.SetHero(null, 2);
		}
		else if (heroList.Count == 2)
		{
			this.SetHero(heroList[0] as InstHero, 0);
			this.SetHero(heroList[1] as InstHero, 1);
			this.SetHero(null, 2);
		}
		else if (heroList.Count == 3)
		{
			this.SetHero(heroList[0] as InstHero, 0);
			this.SetHero(heroList[1] as InstHero, 1);
			this.SetHero(heroList[2] as InstHero, 2);
		}
		// Showing a lineup clears the prompt and replaces it with the tagged power caption and the
		// caller's power string.
		this.stateLb.text = string.Empty;
		this.fightLb.text = string.Concat(new string[]
		{
			"[",
			"EAE0B5",
			"]",
			CharConfig.Instance.fight
		});
		this.fightValueLb.text = "[FFDE00]" + fight;
	}

	/// <summary>
	/// Index 0 and 1 pick the first two slots; any other index goes to the third. A hero's DictHero
	/// entry is looked up by heroId for its name and image. The name is coloured by the quality
	/// derived from rpId, and the head is loaded from ArenaHeroSmallHead plus the image.
	/// </summary>
	private void SetHero(InstHero hero, int index)
	{
		if (index == 0)
		{
			this.hero1.SetActive(true);
			if (hero != null)
			{
				DictHero dataById = DictManager.getDataById<DictHero>(hero.heroId);
				this.hero1Level.text = hero.level;
				this.hero1Name.text = string.Concat(new string[]
				{
					"[",
					ColorManager.getQualityColor(ColorManager.getRpColorByRpId(hero.rpId)),
					"]",
					dataById.name
				});
				this.hero1Texture.mainTexture = (ResManager.getRes(UrlManager.ArenaHeroSmallHead + dataById.image) as Texture);
			}
			else
			{
				// Only this branch writes the state label and background sprite; the hero branch
				// leaves whatever they already hold.
				this.hero1StateLb.text = "[666666]" + CharConfig.Instance.unSelect2;
				this.hero1.GetComponent<UISprite>().spriteName = "unPosBg";
			}
		}
		else if (index == 1)
		{
			this.hero2.SetActive(true);
			if (hero != null)
			{
				DictHero dataById2 = DictManager.getDataById<DictHero>(hero.heroId);
				this.hero2Level.text = hero.level;
				this.hero2Name.text = string.Concat(new string[]
				{
					"[",
					ColorManager.getQualityColor(ColorManager.getRpColorByRpId(hero.rpId)),
					"]",
					dataById2.name
				});
				this.hero2Texture.mainTexture = (ResManager.getRes(UrlManager.ArenaHeroSmallHead + dataById2.image) as Texture);
			}
			else
			{
				this.hero2StateLb.text = "[666666]" + CharConfig.Instance.unSelect2;
				this.hero2.GetComponent<UISprite>().spriteName = "unPosBg";
			}
		}
		else
		{
			this.hero3.SetActive(true);
			if (hero != null)
			{
				DictHero dataById3 = DictManager.getDataById<DictHero>(hero.heroId);
				this.hero3Level.text = hero.level;
				this.hero3Name.text = string.Concat(new string[]
				{
					"[",
					ColorManager.getQualityColor(ColorManager.getRpColorByRpId(hero.rpId)),
					"]",
					dataById3.name
				});
				this.hero3Texture.mainTexture = (ResManager.getRes(UrlManager.ArenaHeroSmallHead + dataById3.image) as Texture);
			}
			else
			{
				this.hero3StateLb.text = "[666666]" + CharConfig.Instance.unSelect2;
				this.hero3.GetComponent<UISprite>().spriteName = "unPosBg";
			}
		}
	}

	/// <summary>
	/// Result 1 shows the win sprite; any other value, including 0 or negatives, shows the loss
	/// sprite. Both power labels are cleared so only the sprite remains.
	/// </summary>
	public void SetFightResult(int result)
	{
		this.fightLb.text = string.Empty;
		this.fightValueLb.text = string.Empty;
		if (result == 1)
		{
			this.winOrFaile.spriteName = "ttItemWin";
		}
		else
		{
			this.winOrFaile.spriteName = "ttItemFaile";
		}
	}
}
