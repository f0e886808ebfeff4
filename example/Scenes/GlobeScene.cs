using MoreMountains.Tools;
using UnityEngine;

/// <summary>
/// The zone globe: a camera, the globe turned by drag or a spin (SpinByDrag) and its cloud layer
/// turning by itself (AutoRotate).
/// </summary>
public static class GlobeScene
{
    public const string Name = "Globe";

    public static void Build()
    {
        Host.Add<Camera>("Main Camera").transform.position = new Vector3(0, 0, -10);
        SpinByDrag globe = Host.Add<SpinByDrag>("Globe");
        globe.sensittivity = 20f;
        AutoRotate clouds = Host.Add<AutoRotate>("Clouds", globe.transform);
        clouds.RotationSpeed = new Vector3(0, 0, 30);
    }
}
