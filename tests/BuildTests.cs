/*
 * Checks that a saved, owned weapon 4 is the only gun shown, held by the player, and starts the
 * run with a forty-round magazine.
 */
using UnityEngine;
using Xunit;
using static Game;

public class BuildTests
{
    [Fact]
    public void SavedM4IsHeldAndLoadedWithItsMagazine()
    {
        NewRun(("SelectedWeapon", 4), ("OwnWeapon4", 1));
        Play();
        Assert.True(Script<IKControl>("Player").WithM4);
        var gun = Script<GunScript>("Gun");
        Assert.True(gun.M4.activeSelf);
        Assert.All(new[] { gun.UZI, gun.MG5, gun.G12, gun.AK, gun.SC, gun.M82 }, weapon => Assert.False(weapon.activeSelf));
        // Rounds already fired are added back, so the sum is the full magazine.
        Assert.Equal(40, gun.TotalBullets + Count("Sphere(Clone)"));
    }
}
