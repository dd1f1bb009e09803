/*
 * Computes hero data on background threads, away from the Unity main thread. FightValueThread
 * starts a thread that copies the player's hero list into an ArrayList and hands it to
 * HeroFightValueHandler for fight-value calculation. HeroInfoThread pairs every hero dictionary
 * entry with the player's owned instance or, for heroes not owned, a type-2 thing whose
 * synthesis-consume record names that hero. It then sorts the pairs and stores them in the static
 * _HeroInfoList. HeroInfoHelp runs that build on a new thread and raises isHeroThreading while it
 * runs; the HeroInfoList getter rebuilds synchronously on every read.
 */
using UnityEngine;
using System.Collections;
using System.Threading;
using System.Collections.Generic;

public class FightValueThread
{
    public static int num = 0;
    public FightValueThread()
    {

    }

    public static void InitThread()
    {
        // The thread is started and not kept or joined, so callers get no signal when the fight
        // values are done.
        Thread info = new Thread(GetHeroFight);
        info.Start();
    }

    static void GetHeroFight()
    {
        ArrayList heros = new ArrayList();

        // AddRange copies the current references into a new ArrayList, so the handler iterates its
        // own collection rather than DataLogic.heroList itself.
        heros.AddRange(DataLogic.heroList);

        HeroFightValueHandler.getFightValueByHeros(heros);
    }
}



public class HeroInfoThread
{
    public class HeroInfo
    {
        public VoInstHero instHero;
        public DictHero dictHero;
        public Y4.InstPlayerThing thing;
    }

    /// <summary>
    /// Replaced in a single assignment at the end of CheckHeroInfo, so readers see the previous
    /// list or the finished new one, never a partly built one.
    /// </summary>
    public static List<HeroInfo> _HeroInfoList;
    public static List<HeroInfo> HeroInfoList
    {
        get
        {
            // Each read runs the full dictionary scan and sort again.
            CheckHeroInfo();
            return _HeroInfoList;
        }
    }

    public static bool isHeroThreading = false;
    public static void HeroInfoHelp()
    {
        isHeroThreading = true;
        Thread info = new Thread(CheckHeroInfo);
        info.Start();
    }
    public static void CheckHeroInfo()
    {
        // On the login scene no build happens and _HeroInfoList keeps its previous value, which is
        // null if it was never built.
        if (Application.loadedLevelName == "login")
            return;
        List<HeroInfo> list = new List<HeroInfo>();

        List<DictHero> listDictHero = DictManager.GetObjcetListByClass<DictHero>();

        List<VoInstHero> listInstHero = DataLogic.heroList;

        List<VoThings> thingList = DataLogic.getThingByTypeId(2 + string.Empty);

        foreach (DictHero dictHero in listDictHero)
        {
            HeroInfo info = new HeroInfo();
            info.dictHero = dictHero;
            list.Add(info);

            // Heroes are matched by id, and the first owned instance found is used.
            foreach (VoInstHero instHero in listInstHero)
            {
                if (instHero.heroId == dictHero.id)
                {
                    info.instHero = instHero;
                    break;
                }
            }

            // Only heroes the player doesn't own look for a thing. There is no break, so when
            // several things match, the last one in thingList is kept.
            if (info.instHero == null)
                foreach (Y4.InstPlayerThing thing in thingList)
                {
                    // Only the first consume record whose conditionObj equals the thing id is
                    // checked against this hero.
                    ArrayList tt = DictManager.findData<DictHeroSynthesisConsume>(new string[] { "conditionObj" }, new object[] { thing.thingId });

                    if (tt != null && tt.Count > 0)
                    {
                        DictHeroSynthesisConsume d = tt[0] as DictHeroSynthesisConsume;
                        if (dictHero.id == d.heroId + string.Empty)
                        {
                            info.thing = thing;
                        }
                    }
                }
        }

        //从大到小
        list.Sort((a, b) =>
        {
            // Order: owned heroes first, then heroes with a thing, then the rest. Among owned
            // heroes, those on position for function 1's fight type come first, then higher level,
            // then higher rpId, then higher star. Among things, a larger num comes first. For
            // example, two positioned heroes at levels 30 and 25 give -(30.CompareTo(25)) = -1, so
            // level 30 sorts ahead.
            if (a.instHero != null)
            {
                if (b.instHero != null)
                {
                    DictFunction f = DictManager.getDataById<DictFunction>(1 + string.Empty);
                    if (DataLogic.getHeroIsOnPosition(a.instHero, f.fightTypeId + string.Empty) == DataLogic.getHeroIsOnPosition(b.instHero, f.fightTypeId + string.Empty))
                    {
                        if (int.Parse(a.instHero.level) == int.Parse(b.instHero.level))
                        {
                            if (int.Parse(a.instHero.rpId) == int.Parse(b.instHero.rpId))
                            {
                                return -int.Parse(a.instHero.star).CompareTo(int.Parse(b.instHero.star));
                            }
                            else
                            {
                                return -int.Parse(a.instHero.rpId).CompareTo(int.Parse(b.instHero.rpId));
                            }
                        }
                        else
                        {
                            return -int.Parse(a.instHero.level).CompareTo(int.Parse(b.instHero.level));
                        }
                    }
                    else
                    {
                        if (DataLogic.getHeroIsOnPosition(a.instHero, f.fightTypeId + string.Empty))
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                }
                else
                {
                    return -1;
                }
            }
            else if (a.thing != null)
            {
                if (b.instHero != null)
                {
                    return 1;
                }
                else if (b.thing != null)
                {
                    return -int.Parse(a.thing.num).CompareTo(int.Parse(b.thing.num));
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (b.instHero != null || b.thing != null)
                {
                    return 1;
                }
                // Entries with neither an instance nor a thing compare equal, and List.Sort is
                // unstable, so their relative order may change.
                return 0;
            }
        });

        isHeroThreading = false;

        _HeroInfoList = list;
    }
}
