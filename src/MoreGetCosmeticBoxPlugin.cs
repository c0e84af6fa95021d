/*
 * Registers Harmony patches that change extraction of cosmetic world objects and the result
 * screen's box cooldown. Awake stores the plugin logger, then PatchAll applies every patch class
 * in this assembly. The ExtractRPC prefix saves ValuableDirector's debug field and sets it to
 * Single, and the finalizer puts the saved value back, sharing it through one static field.
 */
using System.Reflection;
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using Photon.Pun;
using UnityEngine;

namespace MoreGetCosmeticBox;

[BepInPlugin("com.sybelio.more_get_cosmetic_box", "More Get Cosmetic Box", "1.0.0")]
public class MoreGetCosmeticBoxPlugin : BaseUnityPlugin
{
    internal static ManualLogSource Logger = null!;

    private void Awake()
    {
        Logger = base.Logger;
        new Harmony("com.sybelio.more_get_cosmetic_box").PatchAll();
        Logger.LogInfo("MoreGetCosmeticBox patch applied.");
    }
}

[HarmonyPatch(typeof(CosmeticWorldObject), "ExtractRPC")]
public static class MoreGetCosmeticBox_ExtractRPC_Patch
{
    private static readonly FieldInfo DebugField =
        AccessTools.Field(typeof(ValuableDirector), "cosmeticWorldObjectDebug");

    private static object? savedDebug;

    [HarmonyPrefix]
    private static void Prefix(CosmeticWorldObject __instance)
    {
        // On a connected client that is not master, the object is flagged as in extraction before
        // the original method runs.
        if (PhotonNetwork.IsConnected && !PhotonNetwork.IsMasterClient)
        {
            Traverse.Create(__instance).Field("inExtraction").SetValue(true);
        }

        // Cleared first so that when the swap is skipped, the finalizer has nothing to restore.
        savedDebug = null;
        var vd = ValuableDirector.instance;
        if (vd == null || DebugField == null) return;
        savedDebug = DebugField.GetValue(vd);
        DebugField.SetValue(vd, ValuableDirector.CosmeticWorldObjectDebug.Single);
    }

    /// <summary>
    /// A finalizer runs even when ExtractRPC throws, so the swapped value is still put back.
    /// </summary>
    [HarmonyFinalizer]
    private static void Finalizer()
    {
        if (savedDebug == null) return;
        var vd = ValuableDirector.instance;
        if (vd != null)
        {
            DebugField.SetValue(vd, savedDebug);
        }

        // Reset so a later call that skips the swap cannot restore a stale value.
        savedDebug = null;
    }
}

/// <summary>
/// 결과화면 상자 쿨타임을 0으로. 호스트(마스터)만 실제로 상자를 소환하므로 마스터에서만 효과.
/// </summary>
[HarmonyPatch(typeof(ResultScreenUI), "StateCloseDoor")]
public static class MoreGetCosmeticBox_StateCloseDoor_Patch
{
    [HarmonyPrefix]
    private static void Prefix()
    {
        if (RunManager.instance != null)
        {
            Traverse.Create(RunManager.instance)
                .Field("cosmeticWorldObjectCooldown")
                .SetValue(0f);
        }
    }
}
