/*
 * Binds three native functions that are linked into the iOS player binary and exposes them through
 * the SDKBase hooks. Init calls the native init without checking CheckIsInitSDK, while login and
 * logout are guarded by it. Pay, LoginGame and CreateRole pass the guard, but their switch has
 * only an empty case, so they call nothing.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class SDKForIphone : SDKBase
{
    /// <summary>
    /// "__Internal" resolves the symbol from the app's own statically linked code, as iOS requires.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void SDKInit();
    [DllImport("__Internal")]
    private static extern void SDKLogin();
    [DllImport("__Internal")]
    private static extern void SDKLogout();
    public override void Init()
    {
        SDKInit();
    }
    public override void Login()
    {

        if (!CheckIsInitSDK())
            return;

        switch (platformId)
        {
            default:
                SDKLogin();
                break;
        }
    }

    public override void Logout()
    {
        if (!CheckIsInitSDK()) return;

        switch (platformId)
        {
            default:
                SDKLogout();
                break;
        }
    }

    public override void Pay(string paiIndex)
    {
        if (!CheckIsInitSDK()) return;

        switch (platformId)
        {
            // Case 1 is empty and there is no default branch, so every platform id returns without
            // effect.
            case 1:
                break;
        }
    }

    public override void LoginGame(string uid, string sid)
    {
        if (!CheckIsInitSDK()) return;

        switch (platformId)
        {
            case 1:
                break;
        }
    }

    public override void CreateRole(string uid, string sid, string roleId, string roleName)
    {
        if (!CheckIsInitSDK()) return;

        switch (platformId)
        {
            case 1:
                break;
        }
    }

}
