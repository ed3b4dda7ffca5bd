using System;
using System.Linq;
using SpeederRunGame;
using UnityEngine;
using Xunit;
public class Dbg
{
    [Theory]
    [InlineData(2, true, 1)]
    [InlineData(2, false, 1)]
    [InlineData(3, true, 1)]
    [InlineData(3, true, 0)]
    public void Probe(int module, bool fast, int auto)
    {
        Play.Start(1);
        PlayerPrefs.SetInt("AutoAttack", auto);
        Play.Game(module);
        var h = Play.Ui<HuntingGameplayController>();
        var p = h.playerController[0];
        GameObject rabbit = GameObject.Find("Rabbit");
        Play.Do("wait 23", fast ? "RunFastPointerDown" : "RunSlowPointerDown");
        for (int i = 0; i < 40; i++)
        {
            Play.Do("wait 1");
            Console.WriteLine($"{module} t={i + 24} z={p.dogs[0].transform.position.z:0.0} rabbit={(rabbit ? rabbit.transform.position.z.ToString("0.0") : "gone")} hunted P{PlayerPrefs.GetInt("RabbitHuntPlayerDog")} A{PlayerPrefs.GetInt("RabbitHuntAIDog")} popup={GameObject.Find("BunnyHuntedPopup") != null} " + string.Join(" ", Enumerable.Range(1, 4).Select(l => GameObject.Find("AI" + l).transform.position.z.ToString("0.0"))) + " | " + string.Join(",", new[]{"QuickWinPanel","QuickLossPanel","QuickWellPlayedPanel","QuickRaceCompleted","QuickBunnyHunted"}.Where(n => GameObject.Find(n) != null)) + $" coins={PlayerPrefs.GetInt("TotalCoins")} ts={Time.timeScale}");
        }
    }
}
