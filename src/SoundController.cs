/*
 * Plays UI and game sound effects. For coins, crashes and hits it picks a random child of a group
 * transform, so repeated events vary.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
 
public class SoundController : MonoBehaviour
{
  public MySound SND_Click;
  public Transform SND_Coins;
  private int SND_CoinsCount;
  public Transform SNDs_Crash;
  private int SNDs_CrashCount;
  public Transform SNDs_Hit;
  private int SNDs_HitCount;
  
  /// <summary>
  /// Child counts are stored once here, so children added later are never picked.
  /// </summary>
  void Start()
  {
    if (SND_Coins)
      SND_CoinsCount = SND_Coins.childCount;
    if (SNDs_Crash)
      SNDs_CrashCount = SNDs_Crash.childCount;
    if (SNDs_Hit)
      SNDs_HitCount = SNDs_Hit.childCount;
  }

public void SNDClickDown()
{
    if (SND_Click)
        SND_Click.play(0f);
}

public void PlaySNDCrash()
{
    // Range with int arguments excludes the upper bound, so r runs from 0 to count - 1.
    int r = UnityEngine.Random.Range(0, SNDs_CrashCount);
    SNDs_Crash.GetChild(r).GetComponent<MySound>().play(0f);
}


public void PlaySNDHit()
{
    int r = UnityEngine.Random.Range(0, SNDs_HitCount);
    SNDs_Hit.GetChild(r).GetComponent<MySound>().play(0f);
}


public void PlaySNDCoins()
{
    int r = UnityEngine.Random.Range(0, SND_CoinsCount);
    SND_Coins.GetChild(r).GetComponent<MySound>().play(0f);
}
}
