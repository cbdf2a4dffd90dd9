// Scene 6: Roulette 00 (0, 00 and 1 to 36), followed without a bet board; the number shows on the
// result spinner.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Roulette00()
    {
        Roullate00_Manager manager = Add<Roullate00_Manager>("Roullate00_Manager");
        Roullate00_Result_Spinner spinner = Add<Roullate00_Result_Spinner>("ResultSpinner");
        // TxtSpin_Result and ResultIMG are children of the spinner object.
        Text("TxtSpin_Result", spinner.gameObject);
        Add<Image>("ResultIMG", spinner.gameObject);
        List<Sprite> sprites = new List<Sprite>();
        // 37 sprites for indices 0 to 36, index n named "Roullate/n", so 17 gives "Roullate/17";
        // only their names are set here.
        for (int i = 0; i <= 36; i++) sprites.Add(new Sprite { name = "Roullate/" + i });
        spinner.ResultSpinList = sprites;
        Roullate00_NumberHistory_Manager history = Add<Roullate00_NumberHistory_Manager>("Result_History");
        RouletteColours(history);
        RoundScene(manager, Add<Roullate00_GameInfo_Manager>("GameInfo"), history);
    }
}
