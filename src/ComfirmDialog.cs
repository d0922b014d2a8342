/*
 * Shows itself with the message at the given index, which must lie within messages, and sets the
 * close button to hide it again.
 */
using UnityEngine;

/// <summary>
/// The battle's message dialog; its button closes it.
/// </summary>
public class ComfirmDialog : MonoBehaviour
{
    public const int MONEY_SHORT_MESSAGE = 0;

    private static readonly string[] messages = { "铜钱不足，无法复活" };

    public UILabel messageLabel;
    public GameObject buttonClose;

    public void ShowDialog(int messageKind)
    {
        gameObject.SetActive(true);
        messageLabel.text = messages[messageKind];
        UIEventListener.Get(buttonClose).onClick = OnClose;
    }

    private void OnClose(GameObject button)
    {
        gameObject.SetActive(false);
    }
}
