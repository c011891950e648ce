using UnityEngine;

// Plays the game as the example does: from a planet's stage button, through the example's scenes and landings.
static class Play
{
    // A new play of the planet from its stage button, in the game scene once the UFO is down.
    public static MainScript Game(int planet)
    {
        // These statics carry across plays, so they are cleared to keep combo, buff and lesson
        // from reaching the new play.
        MainScript.isCombo = false;
        MainScript.Buff = 0;
        MainScript.MAXCombo = 0;
        MainScript.TeachOrder = 0;
        Scenes.Start(planet);
        Host.Load(2);
        Frames(60);
        return Scenes.Main;
    }

    public static void Frames(int count, float deltaTime = Scenes.Dt)
    {
        for (int i = 0; i < count; i++)
            Host.Step(deltaTime);
    }

    // Drops the piece dx to the right of the top piece, as TrashDump drops it, and lets it land.
    public static GameObject Drop(GameObject piece, float dx = 0)
    {
        // With no piece down yet, the drop aims at x = 216.
        float x = (MainScript.TrashCount > 0 ? MainScript.Target.position.x : 216) + dx;
        GameObject dropped = Object.Instantiate(piece, new Vector3(x, 420, 0), Quaternion.identity);
        // The piece lands here, before the caller checks anything.
        Host.Physics();
        return dropped;
    }
}
