/*
 * Runs the plug-in's Awake once, then calls stub methods and checks the console log and stub
 * fields. The log, Photon flags and patches are static and shared by every test, so tests restore
 * what they change.
 */
using HarmonyLib;
using MoreGetCosmeticBox;
using Photon.Pun;
using Xunit;

public class PatchTests
{
    private static readonly StringWriter log = new();
    /// <summary>
    /// xUnit builds a new instance per test, so each test installs its own director.
    /// </summary>
    private readonly ValuableDirector director = ValuableDirector.instance = new();
    private readonly CosmeticWorldObject box = new();

    // Once, as the loader does: a second PatchAll would stack the patches.
    static PatchTests()
    {
        Console.SetOut(log);
        PhotonNetwork.IsConnected = true;
        AccessTools.Method(typeof(MoreGetCosmeticBoxPlugin), "Awake").Invoke(new MoreGetCosmeticBoxPlugin(), null);
    }

    [Fact]
    public void LoadLogs()
    {
        Assert.Contains("MoreGetCosmeticBox patch applied.", log.ToString());
    }

    [Fact]
    public void SingleLastsOnlyWhileExtractingEvenIfItThrows()
    {
        box.ExtractRPC();
        Assert.EndsWith("inExtraction True, debug mode Single\n", log.ToString());
        // After the call the mode is back to Off, the enum's default.
        Assert.Equal(default, director.cosmeticWorldObjectDebug);
        // A disposed writer makes the stub's Console.WriteLine throw, so this checks the mode is
        // reset even when ExtractRPC fails.
        var closed = new StringWriter();
        closed.Dispose();
        Console.SetOut(closed);
        Assert.Throws<ObjectDisposedException>(box.ExtractRPC);
        Assert.Equal(default, director.cosmeticWorldObjectDebug);
        Console.SetOut(log);
    }

    [Fact]
    public void OnlyClientMarksBoxEvenWithoutDirector()
    {
        PhotonNetwork.IsMasterClient = true;
        box.ExtractRPC();
        Assert.False(box.inExtraction);
        PhotonNetwork.IsMasterClient = false;
        // With no director the box is still marked.
        ValuableDirector.instance = null;
        box.ExtractRPC();
        Assert.True(box.inExtraction);
    }

    [Fact]
    public void ResultScreenZeroesCooldown()
    {
        RunManager.instance = new() { cosmeticWorldObjectCooldown = 300f };
        new ResultScreenUI().StateCloseDoor();
        Assert.Equal(0f, RunManager.instance.cosmeticWorldObjectCooldown);
    }
}
