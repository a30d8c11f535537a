/*
 * Reports job progress from one in-flight counter kept in GameState. stringToType turns a saved
 * name back into the enum, and the job never auto-completes.
 */
using System;

public class CounterJob : IJob {
    public enum Type { none, destroy_ships, destroy_asteroids, destroy_mines,
        destroy_turrets, deliver_cargo, use_continue }

    Type counterType;

    public CounterJob(Type type) {
        counterType = type;
    }

    public float getGameProgress() {
        return GameState.getCounter(this.counterType);
    }

    public string getTypeString()
    {
        return this.counterType.ToString();
    }

    /// <summary>
    /// Matches the string exactly and case-sensitively against each enum name, so "destroy_mines"
    /// gives destroy_mines and anything unmatched gives none.
    /// </summary>
    public static Type stringToType(string str) {
        Type t = Type.none;

        foreach (Type available in Enum.GetValues(typeof(Type))) {
            if (str == available.ToString())
                t = available;
        }

        return t;
    }

    public bool canAutoComplete() {
        return false;
    }
}
