// Stand-in for the AdmobMIRETRA interstitial ad plugin: there is no ad service here, so showing an
// interstitial is reported as an event.
using UnityEngine;

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
    public void showInterstitial() => Engine.Report("interstitial shown: AdmobMIRETRA");
}
