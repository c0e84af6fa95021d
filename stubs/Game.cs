// Stand-ins for the game's classes: what the plug-in touches, no game logic.
public class CosmeticWorldObject
{
    public bool inExtraction;

    public void ExtractRPC()
    {
        Console.WriteLine($"ExtractRPC: inExtraction {inExtraction}, debug mode {ValuableDirector.instance?.cosmeticWorldObjectDebug}");
    }
}

public class ValuableDirector
{
    public static ValuableDirector? instance;
    public CosmeticWorldObjectDebug cosmeticWorldObjectDebug;

    public enum CosmeticWorldObjectDebug
    {
        Off,
        Single
    }
}

public class ResultScreenUI
{
    public void StateCloseDoor()
    {
    }
}

public class RunManager
{
    public static RunManager? instance;
    public float cosmeticWorldObjectCooldown;
}
