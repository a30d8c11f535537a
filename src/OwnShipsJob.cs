/// <summary>
/// Measures progress by how many spaceships the current player owns; never auto-completes.
/// </summary>
public class OwnShipsJob : IJob {
    public OwnShipsJob() {

    }

    public string getTypeString(){
        return "own_ships";
    }

    public float getGameProgress() {
        return Spaceship.playerNumOwned(Player.getCurrent());
    }

    public bool canAutoComplete() {
        return false;
    }
}
