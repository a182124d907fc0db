using System;
using UnityEngine;
using Xunit;

public class RateRulesTests : EngineTest
{
    [Fact]
    public void RateFlagsAllowTheWindowUntilRatedOrNeverAndLaterWaitsAWholeDay()
    {
        var rate = new GameObject("RateAppController").AddComponent<RateAppController>();
        Assert.True(rate.CanShowByPlayerPrefs());

        PlayerPrefs.SetString("NEED_ASK_LATER_KEY", "1");
        PlayerPrefs.SetString("LATE_ASK_TO_RATE_DATE_TIME_KEY", DateTime.Now.AddHours(-23).ToBinary().ToString());
        Assert.False(rate.CanShowByPlayerPrefs());
        PlayerPrefs.SetString("LATE_ASK_TO_RATE_DATE_TIME_KEY", DateTime.Now.AddHours(-25).ToBinary().ToString());
        Assert.True(rate.CanShowByPlayerPrefs());

        PlayerPrefs.SetString("RATE_SUCCESSFULLY_KEY", "1");
        Assert.False(rate.CanShowByPlayerPrefs());
        PlayerPrefs.SetString("RATE_SUCCESSFULLY_KEY", "");
        PlayerPrefs.SetString("NEVER_ASK_RATE_KEY", "1");
        Assert.False(rate.CanShowByPlayerPrefs());
        Assert.False(rate.CanShowRateWindow());
    }
}
