/*
 * Runs the plug-in's Awake to apply its patches, then plays one extraction and one result-screen
 * close on stubs, and prints the debug mode and cooldown left afterwards.
 */
#:project ../src
#:property PublishAot=false
using HarmonyLib;
using MoreGetCosmeticBox;
using Photon.Pun;

// Plays the host's part.
AccessTools.Method(typeof(MoreGetCosmeticBoxPlugin), "Awake").Invoke(new MoreGetCosmeticBoxPlugin(), null);
var director = ValuableDirector.instance = new();
var run = RunManager.instance = new() { cosmeticWorldObjectCooldown = 300f };
PhotonNetwork.IsConnected = args.Contains("--client");
new CosmeticWorldObject().ExtractRPC();
new ResultScreenUI().StateCloseDoor();
Console.WriteLine($"After: {director.cosmeticWorldObjectDebug}, cooldown {run.cosmeticWorldObjectCooldown}");
