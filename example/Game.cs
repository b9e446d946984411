using UnityEngine;

// The scenes as Unity would load them: the first scene holds loadsdk, whose Start loads UIScene.
public static class Game
{
    public static void Start()
    {
        Host.Reset();
        Host.RegisterScene("UIScene", UIScene);
        Host.Frame();
        Host.Frame();
    }

    // UIScene's root scripts: the managers and the data tables; the panels come from views.
    static void UIScene()
    {
    }
}
