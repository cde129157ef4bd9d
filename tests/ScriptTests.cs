/*
 * Checks that ScoreKeeperScript keeps the best score and raises the saved total only by how much a
 * new best beats the old.
 */
using UnityEngine;
using Xunit;

public class ScriptTests : EngineTest
{
    [Fact]
    public void BestScoreOnlyRisesAndTheTotalChangesByTheGain()
    {
        PlayerPrefs.SetInt("totalScore", 1000);
        ScoreKeeperScript keeper = new GameObject("keeper").AddComponent<ScoreKeeperScript>();
        keeper.saveScore(300);
        // 200 is below the best of 300, so nothing changes: 1000 + 300 = 1300.
        keeper.saveScore(200);
        Assert.Equal(300, keeper.getScore());
        Assert.Equal(1300, keeper.getTotalScore());
        // 450 beats 300 by 150: 1300 + 150 = 1450.
        keeper.saveScore(450);
        Assert.Equal(450, keeper.getScore());
        Assert.Equal(1450, keeper.getTotalScore());
    }
}
