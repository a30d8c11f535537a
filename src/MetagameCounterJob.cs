/*
 * Job tied to menu-side actions rather than flight counters, so its flight progress is always 0.
 * shouldCreditJob tells whether a given action matches this job's type. canAutoComplete reports
 * when nothing of that kind is left to do.
 */
using System;
using UnityEngine;

public class MetagameCounterJob : IJob {
    public enum Type { none, upgrade_ship, upgrade_powerup, 
        levelup_crew, buy_ship, buy_paint, use_paint, use_paint_primary, use_paint_secondary}

    Type counterType;

    public MetagameCounterJob(Type type) {
        counterType = type;
    }

    public float getGameProgress() {
        return 0;
    }

    public string getTypeString()
    {
        return this.counterType.ToString();
    }

    /// <summary>
    /// Matches exact, case-sensitive enum names; an unmatched string gives none.
    /// </summary>
    public static Type stringToType(string str) {
        Type t = Type.none;

        foreach (Type available in Enum.GetValues(typeof(Type))) {
            if (str == available.ToString())
                t = available;
        }

        return t;
    }

    public bool shouldCreditJob(Type t) {
        Debug.Log(t + " == " + counterType);
        return t == counterType;
    }

    public bool canAutoComplete() {
        bool complete = false;

        // Only buy_ship, levelup_crew, upgrade_powerup and upgrade_ship can auto-complete, each
        // once every item of that kind is owned or maxed. The paint types and none return false.
        switch(counterType)
        {
        case Type.buy_ship:
            complete = Spaceship.allPurchased(Player.getCurrent()); break;
        case Type.levelup_crew:
            complete = CrewMember.allMaxLevel(Player.getCurrent()); break;
        case Type.upgrade_powerup:
            complete = Powerup.allMaxLevel(Player.getCurrent()); break;
        case Type.upgrade_ship:
            complete = Spaceship.allUpgraded(Player.getCurrent()); break;
        }

        return complete;
    }
}
