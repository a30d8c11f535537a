/*
 * Holds the state of one flight in static fields that any script can read. reset rebuilds
 * everything from the current player's selected ship, summed stats, fleet bonus, tutorial progress
 * and multipliers. It also creates the powerup, bonus and counter dictionaries, so it must run
 * before they are used. During flight, callers spend and regain energy, start and tick timed
 * powerups and bonuses, add coins, score and counters, and buy continues. Score and coins are
 * stored as floats and read back truncated, with the coin getters applying multipliers on the way
 * out.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameState
{
    public static float maxHealth;
    public static float maxEnergy;
    public static float damage;
    public static float maxCargo;
    public static float cargoValue;
    public static float shieldRechageRate;
    public static float shieldDelay;
    public static float weaponCooldown;
    public static float weaponRechargeRate;
    public static int continueDiscount;
    public static float speedBoost;
    public static float maxShields;
	public static string[] activeCrew;
	public static float speed = 10f;
    public static string backdrop = string.Empty;

    public static float health;
    public static float shieldCharge;
    public static float energy;
    public static bool alive = true;
    public static bool preflight = true;

    // Runtime Properties
    public static bool boostEnabled;
    public static Dictionary<string, float> powerups;
    public static Dictionary<Powerup.Type, float> bonus;

    // Current bonus state
    public static float shieldRegenBonus;
    public static float bonusDamageAmout;
    public static float bonusScoreMuliplier;

    // Tutorial tracking
    public static string tutorial;

    public static int sector;
    public static float distance;

    private static float score;
    private static float coins;

    public static float scoreMultiplier;

    public static Dictionary<CounterJob.Type, int> counters;

    //Continue setup
    public static int continueCost;
    public static int continueNumber;

    //Metastuff
    public static bool tutorialComplete;

    public static void reset()
    {
        Debug.Log("Resetting Game State");

        // Store current player
        Player player = Player.getCurrent();

        // Reset stats to a ship template
        string shipId = player.getSelectedShip();

        Spaceship spaceship = Spaceship.get(shipId);

        Dictionary<string,float> stats = new Dictionary<string,float>();
		ShipStat.addPlayerStats(player, Spaceship.StatType.Cargo, stats);
        ShipStat.addPlayerStats(player, Spaceship.StatType.Hull, stats);
		ShipStat.addPlayerStats(player, Spaceship.StatType.Damage, stats);
        
        Spaceship.addFleetBonus(player, stats);

        DebugUtils.printStats("Using Stats:", stats);

        // Each stat is a base constant plus the player's summed stat of that name. Shield delay
        // and weapon cooldown subtract their stat instead, so upgrades shorten them.
        maxHealth = Constants.getFloat("baseHull") + DataUtils.getStat("hull", stats);
        maxEnergy = Constants.getFloat("baseEnergy") + DataUtils.getStat("energy", stats);
        damage = Constants.getFloat("baseDamage") + DataUtils.getStat("damage", stats);
        maxCargo = Constants.getFloat("baseCargoCapacity") + DataUtils.getStat("cargoCapacity", stats);
        cargoValue = Constants.getFloat("baseCargoValue") + DataUtils.getStat("cargoValue", stats);
        shieldRechageRate = Constants.getFloat("baseShieldRecharge") + DataUtils.getStat("shieldRecharge", stats);
        shieldDelay = Constants.getFloat("baseShieldDelay") - DataUtils.getStat ("shieldDelay", stats);
        weaponCooldown = Constants.getFloat("baseWeaponCooldown") - DataUtils.getStat ("weaponCooldown", stats);
        // Weapon recharge starts from 1 rather than a constant, so a player with no such stat gets
        // exactly 1.
        weaponRechargeRate = 1 + DataUtils.getStat ("weaponRechargeRate", stats);
        // The cast truncates, so a summed discount of 2.7 becomes 2.
        continueDiscount = (int)DataUtils.getStat("continueDiscount", stats);

        Debug.Log("Ship stats:" +
            "\nHull: " + maxHealth +
            "\nShiledRecharge: " + shieldRechageRate +
            "\nDamage: " + damage +
            "\nEnergy: " + energy +
            "\nCargoStorage: " + maxCargo +
            "\nCargoValue: " + cargoValue);

        // Base shield and adjust for player progress
        maxShields = Tutorials.tutorialComplete(player, Tutorials.Hook.shields) ? 1 : 0;

        // Bonus values
        bonusDamageAmout = Powerup.get(Powerup.getIdForBonus(Powerup.Type.ExtraDamage)).amount;
        shieldRegenBonus = Powerup.get(Powerup.getIdForBonus(Powerup.Type.ShieldRecharge)).amount;

        // Current values
        health = maxHealth;
        energy = maxEnergy;
        shieldCharge = maxShields;
        boostEnabled = false;
        distance = 0;
        // Starts at -1. getGalaxyNum then gives -1/3 + 1 = 1, because integer division truncates
        // toward zero.
        sector = -1;
        score = 0;
        coins = 0;
        // New dictionaries each run, so timers and counters never carry over from an earlier
        // flight.
        powerups = new Dictionary<string, float>();
        bonus = new Dictionary<Powerup.Type, float>();
        counters = new Dictionary<CounterJob.Type, int>();

        // The cost restarts at the base constant each run; doContinue doubles it per purchase, and
        // continueNumber labels each purchase.
        continueCost = Constants.getInt("continueCost");
        continueNumber = 1;

        activeCrew = player.getCrew(spaceship.crew);
        backdrop = player.getCurrentZone();

        Multiplier multiplier = Multiplier.playerGetMultiplier(player, Multiplier.Type.Score);
        scoreMultiplier = multiplier.amount;

        bonusScoreMuliplier = Powerup.get(Powerup.getIdForBonus(Powerup.Type.Score)).amount;
        
		// Overrides the field initializer of 10 on every reset.
		speed = 14f;
        speedBoost = 0;

        tutorial = player.nextTutorial();

        alive = true;
        preflight = true;
        tutorialComplete = false;
    }

    /// <summary>
    /// MoveTowards stops at the cap: energy 8, max 10, amt 5 gives 10. Zero or negative amounts are
    /// ignored.
    /// </summary>
    public static void regenEnergy(float amt)
    {
        if(amt > 0) {
            energy = Mathf.MoveTowards(energy, maxEnergy, amt);
        }
    }

    /// <summary>
    /// Floors at zero: energy 3, amt 5 gives 0.
    /// </summary>
    public static void spendEnergy(float amt)
    {
        if(amt > 0) {
            energy = Mathf.MoveTowards(energy, 0f, amt);
        }
    }

    public static void startPowerup(string type, float length)
    {
        // Overwrites any remaining time rather than adding to it.
        powerups[type] = length;
    }

    public static void startBonus(Powerup.Type type, float length)
    {
        bonus[type] = length;
    }

    public static bool isPowerupActive(string type)
    {
        // A timer that has run down to zero or below stays in the dictionary but counts as
        // inactive.
        return powerups.ContainsKey(type) && powerups[type] > 0;
    }

    public static bool isBonusActive(Powerup.Type type)
    {
        return bonus.ContainsKey(type) && bonus[type] > 0;
    }

    public static void tickPowerups(float time)
    {
        // The keys are copied to a list so values can be reassigned inside the loop.
        List<string> powerupKeys = new List<string>(powerups.Keys);

        foreach (string powerup in powerupKeys) {
            // Only positive timers are decremented, so a timer can end slightly negative and then
            // stay there. For example, 0.01 minus a 0.02 s frame leaves -0.01.
            if (powerups[powerup] > 0) {
                powerups[powerup] -= time;
            }
        }

        List<Powerup.Type> bonusKeys = new List<Powerup.Type>(bonus.Keys);

        foreach (Powerup.Type key in bonusKeys) {
            if (bonus[key] > 0) {
                bonus[key] -= time;
            }
        }
    }

    public static float getPowerupRemaining(string type)
    {
        return powerups.ContainsKey(type) ? powerups[type] : 0;
    }

    public static int getCoins()
    {
        return (int)coins;
    }

    public static int getCoinsMultiplied()
    {
        Player player = Player.getCurrent();

        Multiplier multiplier = Multiplier.playerGetMultiplier(player, Multiplier.Type.Credits);
        float multiplierAmount = multiplier.amount;

        // Rounds up: 7 coins at a 1.5 multiplier gives ceil(10.5) = 11.
        return Mathf.CeilToInt(multiplierAmount * coins);
    }

    public static int getCoinsFinal()
    {
        // Applies the premium multiplier on top of the already rounded credit total, then rounds
        // up again.
        int amount = getCoinsMultiplied();
        Player player = Player.getCurrent();
        float multiplierAmount = Reward.getPremiumCreditMultiplier(player);
        return Mathf.CeilToInt(multiplierAmount * amount);
    }

    public static int getScore()
    {
        return (int)score;
    }

    public static void addCoins(int amt)
    {
        coins += amt;
    }

    public static void addScore(int amt)
    {
        score += applyScoreMultiplier(amt);
    }

    public static int applyScoreMultiplier(int amt)
    {
        float totalMultiplier = getScoreMultiplier();
        // Truncates the result: 15 points at a 1.5 multiplier adds 22.
        return (int)(totalMultiplier * amt);
    }

    public static float getScoreMultiplier()
    {
        float totalMultiplier = scoreMultiplier;

        // Active powerup bonuses
        if (isBonusActive(Powerup.Type.Score)) {
            // An active score bonus doubles the base multiplier, for example 1.5 becomes 3.
            totalMultiplier = totalMultiplier * 2;
        }

        return totalMultiplier;
    }

    public static bool doContinue()
    {
        bool received = false;

        // The ship is restored only when the player can afford the current cost and the spend then
        // succeeds. The purchase is labeled by count, so the first is "continue_1".
        if(Economy.checkPremium(Player.getCurrent(), getContinueCost())
           && Economy.spendPremium(Player.getCurrent(), getContinueCost(), "continue", "continue_" + continueNumber) )
        {
            // GAIN CONTROL
            health = maxHealth;
            energy = maxEnergy;
            // Doubling means a base of 10 costs 10, then 20, then 40, each before the discount.
            continueCost = continueCost * 2;
            continueNumber += 1;
            shieldCharge = maxShields;
            alive = true;

            // Starts the configured powerup both by key and as a bonus of that powerup's type.
            // This makes isPowerupActive and isBonusActive each see it for the same length.
            float length = Constants.getFloat("continuePowerupLength");
            string invincibilityKey = Constants.getString("continuePowerup");
            Powerup invincibility = Powerup.get(invincibilityKey);

            startPowerup(invincibilityKey, length);
            startBonus(invincibility.type, length);

            received = true;
        }
        
        return received;
    }

    public static int getContinueCost()
    {
        // Subtracts the discount but never goes below 1: cost 20 with discount 25 gives 1.
        return Mathf.Max(continueCost - continueDiscount, 1);
    }

    public static int getCounter(CounterJob.Type key)
    {
        return counters.ContainsKey(key) ? counters[key] : 0;
    }

    public static void addToCounter(CounterJob.Type key, int amt = 1)
    {
        // Adds to every counter except none; a missing key starts from 0 through getCounter.
        if(key != CounterJob.Type.none)
        {
            counters[key] = getCounter(key) + amt;
        }
    }

    public static int getGalaxyNum()
    {
        // Three sectors per galaxy: sectors 0 to 2 give 1, and sectors 3 to 5 give 2.
        return sector/3 + 1;
    }

}
