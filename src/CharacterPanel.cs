using UnityEngine;

/// <summary>
/// The character screen's unlock panel, acting on the character last tapped.
/// </summary>
public class CharacterPanel : MonoBehaviour
{
    public static CharacterPanel self;

    public GameObject unlockPanel;
    public UILabel priceLabel;

    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// Hides the lock of each character already unlocked.
    /// </summary>
    void OnEnable()
    {
        foreach (CharacterUnlock character in FindObjectsOfType<CharacterUnlock>())
        {
            if (Data.Self.GetCharacterUnlocked(character.index))
                character.gameObject.SetActive(false);
        }
    }

    public void OnUnlock()
    {
        CharacterUnlock character = CharacterUnlock.self;
        if (Data.Self.CurrentCoin >= character.price)
        {
            Data.Self.CurrentCoin -= character.price;
            Data.Self.SetCharacterUnlocked(character.index, true);
            character.gameObject.SetActive(false);
            unlockPanel.SetActive(false);
        }
        else
        {
            MoreMoneyPanel.self.ShowDialog();
        }
    }

    public void OnCancel()
    {
        unlockPanel.SetActive(false);
    }
}
