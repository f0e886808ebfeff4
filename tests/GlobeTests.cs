/*
 * Checks the globe scene's rotation: the clouds turn at a constant speed, the L key starts a spin
 * that slows to a stop, and a touch drag turns the globe against the drag. Each test loads the
 * scene and then steps frames with a set delta time.
 */
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

public class GlobeTests : SceneTest
{
    [Fact]
    public void CloudsTurnEveryFrameBySpeed()
    {
        Host.Load(GlobeScene.Name);
        Transform clouds = Object.FindObjectOfType<AutoRotate>().transform;

        // Half a second gives 15 degrees, so the clouds turn 30 degrees per second, and 0.25
        // seconds more adds 7.5 degrees.
        HostLoop.Frame(0.5f);
        Assert.Equal(15f, clouds.localEulerAngles.z, 2);
        HostLoop.Frame(0.25f);
        Assert.Equal(22.5f, clouds.localEulerAngles.z, 2);
    }

    [Fact]
    public void KeyLSpinsTheGlobeUntilItSlowsAndStops()
    {
        Host.Load(GlobeScene.Name);
        SpinByDrag globe = Object.FindObjectOfType<SpinByDrag>();

        HostLoop.PressKey(KeyCode.L);
        HostLoop.Frame(0.1f);
        Assert.NotEqual(SpinByDrag.Direction.NONE, globe.direction);
        float first = globe.transform.localEulerAngles.z;
        HostLoop.Run(0.5f, 0.1f);
        // After about 1.2 seconds the spin is over, and the angle no longer changes.
        Assert.NotEqual(first, globe.transform.localEulerAngles.z, 1);

        HostLoop.Run(0.6f, 0.1f);
        Assert.Equal(SpinByDrag.Direction.NONE, globe.direction);
        float stopped = globe.transform.localEulerAngles.z;
        HostLoop.Run(0.5f, 0.1f);
        Assert.Equal(stopped, globe.transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void TouchDragTurnsTheGlobeAgainstTheDrag()
    {
        Host.Load(GlobeScene.Name);
        Transform globe = Object.FindObjectOfType<SpinByDrag>().transform;
        Transform tilted = null;
        HostLoop.Build(() =>
        {
            // A second globe, tilted 20 degrees on x with sensitivity 20, shows that a drag
            // changes only z.
            SpinByDrag spin = Host.Add<SpinByDrag>("Tilted Globe");
            spin.sensittivity = 20f;
            spin.transform.localEulerAngles = new Vector3(20, 0, 0);
            tilted = spin.transform;
        });
        HostLoop.Frame();

        HostLoop.Touch(TouchPhase.Began, new Vector2(540, 960));
        HostLoop.Frame();
        Assert.Equal(0f, globe.localEulerAngles.z, 3);
        // 96 pixels are 0.5 world units with the camera's size 5 on a 1920-pixel-high screen.
        HostLoop.Touch(TouchPhase.Moved, new Vector2(636, 960));
        HostLoop.Frame();
        // A 0.5-unit drag to the right turns both globes 10 degrees the other way, so z wraps to
        // 350.
        Assert.Equal(350f, globe.localEulerAngles.z, 2);
        Assert.Equal(new Vector3(20, 0, 350), tilted.localEulerAngles);
        HostLoop.Touch(TouchPhase.Ended, new Vector2(636, 960));
        HostLoop.Frame();
        // Lifting the finger adds no extra turn.
        HostLoop.Frame();
        Assert.Equal(350f, globe.localEulerAngles.z, 2);
    }
}
