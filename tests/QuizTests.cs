/*
 * Runs the three-step quiz held by questions, question2 and question3 on one object, which share a
 * text box and the Restart object. Each step's oui sets the question text, opens its panel and
 * hides its own Oui object. A right answer hides the panel and shows the next Oui object, and the
 * last right answer sets the closing line and reveals the crystal ball. Each wrong answer shows
 * its own line and Restart.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuizTests : Scene
{
    readonly Text text;
    readonly GameObject question1, question2, question3, oui1, oui2, oui3, restart, crystalball;
    readonly questions step1;
    readonly question2 step2;
    readonly question3 step3;

    public QuizTests()
    {
        text = Place("TextBox").AddComponent<Text>();
        (question1, question2, question3) = (Place("Question1"), Place("Question2"), Place("Question3"));
        (oui1, oui2, oui3, restart) = (Place("Oui1"), Place("Oui2"), Place("Oui3"), Place("Restart"));
        crystalball = Place("crystalball");
        // The crystal ball starts hidden, so seeing it active is the proof of the final right
        // answer.
        crystalball.SetActive(false);
        var irma = Place("Irma");
        step1 = irma.AddComponent<questions>();
        (step1.TextBox, step1.Question1, step1.Question2, step1.Question3, step1.Oui1, step1.Oui2, step1.Restart) =
            (text.gameObject, question1, question2, question3, oui1, oui2, restart);
        step2 = irma.AddComponent<question2>();
        (step2.TextBox, step2.Question2, step2.Question3, step2.Oui2, step2.Oui3, step2.Restart) =
            (text.gameObject, question2, question3, oui2, oui3, restart);
        step3 = irma.AddComponent<question3>();
        (step3.TextBox, step3.Question3, step3.Oui3, step3.Restart, step3.crystalball) =
            (text.gameObject, question3, oui3, restart, crystalball);
        // One frame lets the quiz components set their start state. The panels, the later Oui
        // objects and Restart are created active but must read hidden in the first test.
        Host.Run(1, Step);
    }

    [Fact]
    public void The_right_answers_lead_through_the_three_questions_to_the_crystal_ball()
    {
        foreach (var hidden in new[] { question1, question2, question3, oui2, oui3, restart })
        {
            Assert.False(hidden.activeSelf);
        }

        step1.oui();
        Assert.Equal("Première question : Quelle est la réponse de la vie ?", text.text);
        Assert.True(question1.activeSelf);
        Assert.False(oui1.activeSelf);
        // ChoiceOption2 is the right answer to the first two questions and ChoiceOption3 to the
        // third.
        step1.ChoiceOption2();
        Assert.False(question1.activeSelf);
        Assert.True(oui2.activeSelf);

        step2.oui();
        Assert.Equal("Deuxième question : Quelle est la passion de Shirley ?", text.text);
        Assert.True(question2.activeSelf);
        Assert.False(oui2.activeSelf);
        step2.ChoiceOption2();
        Assert.False(question2.activeSelf);
        Assert.True(oui3.activeSelf);

        step3.oui();
        Assert.Equal("Dernière question : Pourquoi mon nom est Irma ?", text.text);
        Assert.True(question3.activeSelf);
        Assert.False(oui3.activeSelf);
        step3.ChoiceOption3();
        Assert.Equal("Bien joueyy, tu mérites l'artefact !", text.text);
        Assert.False(question3.activeSelf);
        Assert.True(crystalball.activeSelf);
        Assert.False(restart.activeSelf);
    }

    [Fact]
    public void Each_wrong_answer_shows_its_line_and_Restart_until_the_question_is_opened_again()
    {
        // Each entry pairs the method that opens a question with one wrong answer, the panel that
        // must close and the exact line expected. Between them the entries cover both wrong
        // choices of every step.
        var wrong = new (Action open, Action answer, GameObject panel, string line)[]
        {
            (step1.oui, step1.ChoiceOption1, question1, "Gros noob"),
            (step1.oui, step1.ChoiceOption3, question1, "Gros noob"),
            (step2.oui, step2.ChoiceOption1, question2, "Raté, jeune tocard"),
            (step2.oui, step2.ChoiceOption3, question2, "Gros noob"),
            (step3.oui, step3.ChoiceOption1, question3, "Mouhahah"),
            (step3.oui, step3.ChoiceOption2, question3, "Pffff"),
        };
        foreach (var (open, answer, panel, line) in wrong)
        {
            open();
            // Opening a question hides the Restart left by the previous wrong answer.
            Assert.False(restart.activeSelf);
            answer();
            Assert.Equal(line, text.text);
            Assert.True(restart.activeSelf);
            Assert.False(panel.activeSelf);
        }
        // No wrong answer reveals the ball.
        Assert.False(crystalball.activeSelf);
    }
}
