using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ReloadTests
{
    [Fact]
    public void ReloadFillsTheMagazineFromTheReserve()
    {
        var player = new GameObject("Player").AddComponent<PlayerController>();
        PlayerController.currentMagzine_bulletsCount = 12;
        PlayerController.totalBullets = 90;
        player.reloadFunctionality();
        Assert.Equal((30, 72), (PlayerController.currentMagzine_bulletsCount, PlayerController.totalBullets));
        PlayerController.currentMagzine_bulletsCount = 12;
        PlayerController.totalBullets = 5;
        player.reloadFunctionality();
        Assert.Equal((17, 0), (PlayerController.currentMagzine_bulletsCount, PlayerController.totalBullets));
    }
}
