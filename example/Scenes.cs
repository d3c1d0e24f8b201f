// Lays out the two scenes in code, as the engine's scene loader would: the editor (0) and the board
// (1), with their objects, keys and buttons, and each script's fields set as the scene sets them.
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each button object maps to the component it acts on and the action to run; Click runs the
    /// action only while that component's object is still live.
    /// </summary>
    static Dictionary<GameObject, (Component target, Action click)> buttons = new Dictionary<GameObject, (Component, Action)>();

    /// <summary>
    /// Fields are set here, before Engine.Load calls Awake on the new components, so every script
    /// wakes with its references already in place.
    /// </summary>
    public static void Editor()
    {
        GameObject gameManager = new GameObject("GameManager") { tag = "GameManager" };
        gameManager.AddComponent<manager>();
        saveQuestionData save = gameManager.AddComponent<saveQuestionData>();
        TMP_InputField question = Field("question");
        TMP_InputField[] answers = new TMP_InputField[8];
        TMP_InputField[] values = new TMP_InputField[8];
        // Names are one-based: slot i of the arrays holds answer(i+1) and value(i+1).
        for(int i = 0; i < 8; i++)
        {
            answers[i] = Field("answer" + (i + 1));
            values[i] = Field("value" + (i + 1));
        }
        GameObject editor = new GameObject("editor");
        inuptQuestions input = Add<inuptQuestions>(editor, "answerInputs", answers, "valueInputs", values, "questionNameInput", question,
            "questionIndicator", Text("indicator"), "saveText", Text("saved"));
        Set(save, "jsonPathDisplay", Field("jsonPath"));
        Set(save, "csvPathDisplay", Field("csvPath"));
        Set(save, "input", input);
        LoadScene load = editor.AddComponent<LoadScene>();
        // Each lambda captures input, so next and previous step by +1 and -1 on the same script.
        Button("next", input, () => input.changeQuestion(1));
        Button("previous", input, () => input.changeQuestion(-1));
        Button("add", input, input.addQuestion);
        Button("delete", input, input.deleteQuestion);
        Button("print", input, input.printAnswers);
        Button("save", save, save.saveQuestions);
        Button("play", load, load.LoadNextLevel);
    }

    public static void Board()
    {
        GameObject points = new GameObject("PointManager") { tag = "PointManager" };
        PointManager pointManager = Add<PointManager>(points, "countPts", true);
        TMP_InputField boardField = Field("board", points);
        // The board total sits on an input field under the PointManager object, so Show prints it
        // under the name board.
        addTeamPoints board = Add<addTeamPoints>(boardField.gameObject, "isATeam", false, "textDisplay", boardField);
        // Team i takes colors[i] for both its score and its name, so their show lines end in a
        // tint.
        Color[] colors = { new Color(1, 0.3f, 0.3f), new Color(0.3f, 0.5f, 1), new Color(0.3f, 0.8f, 0.3f), new Color(1, 0.8f, 0.2f) };
        addTeamPoints[] teams = new addTeamPoints[4];
        for(int i = 0; i < 4; i++)
        {
            GameObject team = new GameObject("team" + (i + 1) + " entry", points);
            TMP_InputField score = Field("score" + (i + 1), team);
            score.textComponent.color = colors[i];
            TextMeshProUGUI teamName = Text("team" + (i + 1), team);
            teamName.color = colors[i];
            // Key codes are consecutive here, so team index 0 to 3 gets F1 to F4; for example, i =
            // 2 gives F3.
            teams[i] = Add<addTeamPoints>(team, "assignKey", KeyCode.F1 + i, "teamIndex", i, "teamNameDisplay", teamName, "textDisplay", score);
        }
        Set(pointManager, "board", board);
        Set(pointManager, "teamScores", teams);

        // The list is filled after AssignAnswers holds it, and since it is the same list, the
        // script sees all eight slots by the time Awake runs.
        List<AssignStrings> slots = new List<AssignStrings>();
        GameObject q = Text("Q").gameObject;
        Add<AssignAnswers>(q, "answerScripts", slots, "Questiondisp", q.GetComponent<TextMeshProUGUI>());
        for(int i = 1; i <= 8; i++)
        {
            GameObject slot = new GameObject("slot" + i);
            slot.AddComponent<AudioSource>();
            // enabled is the public field inherited from Behaviour, so each slot's script starts
            // off, and Frame skips its Start and Update until something turns it on.
            AssignStrings answer = Add<AssignStrings>(slot, "answerText", Text("answer" + i, slot), "pointValue", Text("points" + i, slot), "enabled", false);
            // Slot i answers to Alpha1 + i - 1, so slot 1 uses Alpha1 and slot 8 uses Alpha8.
            buttonFade cover = Cover("cover" + i, slot, KeyCode.Alpha1 + i - 1);
            Button("reveal" + i, cover, cover.activateAnswer);
            slots.Add(answer);
        }
        buttonFade logo = Cover("logo", null, KeyCode.L);

        GameObject strikes = new GameObject("strikes");
        // The Animator and AudioSource are added while the arguments are evaluated, so they are on
        // strikes before AddX is.
        AddX addX = Add<AddX>(strikes, "animator", strikes.AddComponent<Animator>(), "soundEffect", strikes.AddComponent<AudioSource>(),
            "pointManager", pointManager, "logo", logo, "PlusX", KeyCode.X, "MinusX", KeyCode.Z);
        LoadScene load = Add<LoadScene>(new GameObject("questionKeys"), "nextKey", KeyCode.RightArrow, "prevKey", KeyCode.LeftArrow, "useKeys", true);
        GameObject cue = new GameObject("cue");
        Add<playSound>(cue, "SFX", cue.AddComponent<AudioSource>(), "key", KeyCode.S);

        Button("strike", addX, addX.AddanX);
        Button("count", pointManager, pointManager.ToggleCountPts);
        Button("revealOn", pointManager, pointManager.revealAnswersOn);
        Button("revealOff", pointManager, pointManager.revealAnswersOff);
        Button("back", load, load.LoadPreviousLevel);
    }

    // Does what the live button NAME is wired to, unless what it calls is gone.
    public static void Click(string name)
    {
        // Button objects are roots that are not kept, so a scene load drops them and a button of
        // the other scene is not found; if live names repeat, the earliest created match wins.
        GameObject button = Engine.objects.Find(o => o.name == name && buttons.ContainsKey(o));
        if(button != null && Engine.objects.Contains(buttons[button].target.gameObject))
        {
            buttons[button].click();
        }
    }

    static void Button(string name, Component target, Action click)
    {
        // The key is the new object itself, so button names may repeat across scenes.
        buttons[new GameObject(name)] = (target, click);
    }

    static TextMeshProUGUI Text(string name, GameObject parent = null)
    {
        return new GameObject(name, parent).AddComponent<TextMeshProUGUI>();
    }

    static TMP_InputField Field(string name, GameObject parent = null)
    {
        TMP_InputField field = new GameObject(name, parent).AddComponent<TMP_InputField>();
        // Placeholder and text are children of the field, so Show skips them and removing the
        // field removes them too.
        field.placeholder = Text(name + " placeholder", field.gameObject);
        field.textComponent = Text(name + " text", field.gameObject);
        return field;
    }

    static buttonFade Cover(string name, GameObject parent, KeyCode key)
    {
        GameObject cover = new GameObject(name, parent);
        // Each cover gets its own Material, so one cover's _Fade never changes another's.
        cover.AddComponent<Image>().material = new Material();
        return Add<buttonFade>(cover, "key", key);
    }

    static T Add<T>(GameObject holder, params object[] fields) where T : Component, new()
    {
        T component = holder.AddComponent<T>();
        // fields holds name and value pairs: an item at an even index is a field name, and the
        // next item is its value.
        for(int i = 0; i < fields.Length; i += 2)
        {
            Set(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }

    // Sets a field, private ones too, as the engine's loader does.
    static void Set(Component component, string field, object value)
    {
        // GetField looks at the runtime type, so public fields of base classes are found and
        // private ones are not; a name that matches nothing gives null, and SetValue on it then
        // throws.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
    }
}
