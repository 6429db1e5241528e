/*
 * Plays a timed text sequence for a call, started by SetQuestion. The sequence shows dots while
 * calling GameController.setAudioPhone, types the question letter by letter, shows more dots, then
 * types the answer chosen by SetAnswer and reveals the close button. Each coroutine starts the
 * next one, or itself again, as its last step, so the stages run one after another. timesDot
 * counts the repeats of both dot stages. Close hides the panel and resumes the Duration component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Calling : MonoBehaviour
{
    public Text txtAnswer;
    public Text txtQuestion;
    private string question;
    private string answer;
    public Button btnClose;
    /// <summary>
    /// Shared repeat counter for both dot stages; each stage resets it to 0 before handing off, so
    /// the next stage starts counting from zero.
    /// </summary>
    private int timesDot = 0;

    private GameController gController;

    // Start is called before the first frame update
    void Start()
    {
        txtAnswer.text = string.Empty;
        txtQuestion.text = string.Empty;
        btnClose.gameObject.SetActive(false);
        gController = FindObjectOfType<GameController>();
    }

    public void SetQuestion(string _question)
    {
        this.question = _question;
        StartCoroutine(CallingText());
    }

    /// <summary>
    /// Picks a random phrase and appends the letter; values other than 1 to 4 leave the previous
    /// answer in place. Must run before ShowAnswerText reads the answer.
    /// </summary>
    public void SetAnswer(int _answer)
    {
        switch (_answer)
        {
            case 1:
                answer = Language.answerThink[Random.Range(0, Language.answerThink.Count)] + " A";
                break;
            case 2:
                answer = Language.answerThink[Random.Range(0, Language.answerThink.Count)] + " B";
                break;
            case 3:
                answer = Language.answerThink[Random.Range(0, Language.answerThink.Count)] + " C";
                break;
            case 4:
                answer = Language.answerThink[Random.Range(0, Language.answerThink.Count)] + " D";
                break;
        }
    }

    private IEnumerator ShowQuestionText()
    {
        txtQuestion.text = string.Empty;

        foreach (var letter in question.ToCharArray())
        {
            txtQuestion.text += letter;
            yield return new WaitForSeconds(0.1f);
        }

        StartCoroutine(ShowThinkingText());
    }

    private IEnumerator ShowAnswerText()
    {
        txtAnswer.text = string.Empty;

        foreach (var letter in answer.ToCharArray())
        {
            txtAnswer.text += letter;
            yield return new WaitForSeconds(0.1f);
        }

        btnClose.gameObject.SetActive(true);
    }

    private IEnumerator ShowThinkingText()
    {
        txtAnswer.text = string.Empty;
        var dots = "...";
        foreach (var letter in dots.ToCharArray())
        {
            txtAnswer.text += letter;
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(0.2f);

        // Six passes of 0.5 seconds each (three dots at 0.1 seconds, plus 0.2) give about 3
        // seconds of thinking.
        if (timesDot < 5)
        {
            timesDot++;
            StartCoroutine(ShowThinkingText());
        }
        else
        {
            timesDot = 0;
            StartCoroutine(ShowAnswerText());
        }
    }

    private IEnumerator CallingText()
    {
        FindObjectOfType<GameController>().setAudioPhone();
        txtAnswer.text = string.Empty;
        var dots = "...";
        foreach (var letter in dots.ToCharArray())
        {
            txtAnswer.text += letter;
            yield return new WaitForSeconds(0.5f);
        }

        yield return new WaitForSeconds(0.5f);

        // Three passes of 2 seconds each, with setAudioPhone called at the start of every pass,
        // before the question is typed.
        if (timesDot < 2)
        {
            timesDot++;
            StartCoroutine(CallingText());
        }
        else
        {
            txtAnswer.text = "???";
            timesDot = 0;
            StartCoroutine(ShowQuestionText());
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
        FindObjectOfType<Duration>().Resume();
    }
}
