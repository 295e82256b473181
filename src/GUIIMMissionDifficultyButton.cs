/*
 * One of a group of difficulty buttons in which the selected button shows at full alpha and the
 * others at 0.5. On initialize it compares its difficulty with the saved one. On click it
 * highlights itself, dims every sprite in others, stores the new difficulty and writes the save
 * file.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUIIMMissionDifficultyButton : GUIButton
{
    public Difficulty.Difficulty_Level difficulty;
    public UISprite self;

    public List<UISprite> others;

    public override void InitializeGUIComponent()
    {
        base.InitializeGUIComponent();
        if (Singleton.GetXMLAS().SaveGame.Difficulty == difficulty)
            self.alpha = 1;
        else
            self.alpha = 0.5f;
    }

    protected override void OnClick()
    {
        self.alpha = 1;
        others.ForEach(o => { o.alpha = 0.5f; });
        Singleton.GetXMLAS().SaveGame.Difficulty = difficulty;
        Singleton.GetXMLAS().SaveXML();
    }
}
