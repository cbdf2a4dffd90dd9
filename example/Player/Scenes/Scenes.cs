// The scenes by build index and name, as the scripts load them.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// SocketHandler loads build index 1 only while the active scene's index is 0, so Start has to
    /// stay at 0 and Login at 1.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(0, "Start", Start);
        Engine.RegisterScene(1, "Login", Login);
        Engine.RegisterScene(2, "Home", Home);
        Engine.RegisterScene(3, "DoubleChance", DoubleChance);
        // The name strings are what the scripts load and don't follow the builder names:
        // 16LuckyCards is built by Lucky16, and Roulate_00 by Roulette00.
        Engine.RegisterScene(4, "16LuckyCards", Lucky16);
        Engine.RegisterScene(5, "12LuckyCards", Lucky12);
        Engine.RegisterScene(6, "Roulate_00", Roulette00);
        Engine.RegisterScene(7, "Roulate_0", Roulette0);
        Engine.RegisterScene(8, "SpinToWin", SpinToWin);
        Engine.RegisterScene(9, "Roulate_Mini", RouletteMini);
        Engine.RegisterScene(10, "FunTarget", FunTarget);
        Engine.RegisterScene(11, "UndeBahar", UndeBahar);
        Engine.RegisterScene(12, "European_Roullate", European);
        Engine.RegisterScene(13, "Sorat", Sorat);
        Engine.RegisterScene(14, "Roulate_Mini_Green", RouletteMiniGreen);
    }
}
