// Builds the Platformer scene as ../shared/SCENES.md describes.
using UnityEngine;
using static Build;

static class PlatformerScene
{
    public static void Create()
    {
        var player = Obj("Player", tag: "Player", y: -4);
        var body = Add<Rigidbody2D>(player);
        Add<BoxCollider2D>(player);
        Add<SpriteRenderer>(player, "sprite", Sprite("player"));
        Add<PlatformerMovement>(player, "rb", body, "speed", 4f, "jumpHeight", 6f, "_groundCheckLayers", (LayerMask)(1 << GroundLayer));
        Add<Lose>(player);
        var ground = Obj("Ground", y: -5);
        ground.layer = GroundLayer;
        Add<BoxCollider2D>(ground, "size", new Vector2(30, 1));
        Add<SpriteRenderer>(ground, "sprite", Sprite("ground", 30, 1));
        Add<PlatformSpawner>(Obj("PlatformSpawner", x: 10, y: -4.25f), "platforms", new[] { Platform<MoveLeft>(), Platform<VelocityLeft>() });
        Add<PermSlowMo>(Obj("PermSlowMo"));
        Add<RemoveObjectAfterTime>(Text("Go", Ui("GoCanvas", null), "Go!").gameObject);
        Button("Quit", Ui("Canvas", null), Add<QUIT>(Obj("QUIT")).Quit);
    }

    static GameObject Platform<T>() where T : Component
    {
        var platform = Obj("Platform" + typeof(T).Name);
        platform.layer = GroundLayer;
        Add<Rigidbody2D>(platform, "isKinematic", true);
        Add<BoxCollider2D>(platform, "size", new Vector2(3, 0.5f));
        Add<SpriteRenderer>(platform, "sprite", Sprite("platform", 3, 0.5f));
        Add<T>(platform);
        var barrier = Obj("Barrier", platform, "barrier", y: 1);
        Add<BoxCollider2D>(barrier, "isTrigger", true, "size", new Vector2(0.3f, 1.5f));
        return Prefab(platform);
    }
}
