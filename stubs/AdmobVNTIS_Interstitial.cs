// Stand-in for the AdmobVNTIS interstitial ad plugin: there is no ad service here, so showing an
// interstitial is reported as an event.
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
    public void showInterstitial() => Engine.Report("interstitial shown: AdmobVNTIS");
}
