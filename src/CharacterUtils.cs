/*
 * Shows the chosen character model on a bike, starts its riding clip, and, for car 0 only, copies
 * the car model's world rotation each frame so the rider tilts with it.
 */
using UnityEngine;

public class CharacterUtils : MonoBehaviour {

    public Animation[] m_CharacterAnimations;
    public GameObject[] m_CharacterModels;

    private string m_AnimationName;
    public Transform m_CarModel;
    private int m_CurrentCharacterIndex;
    private int m_CurrentCarIndex;
    private int m_CurrentAnimationIndex;
    private bool m_needTilt;
	void Update () {
        if(m_needTilt)
            transform.eulerAngles = m_CarModel.eulerAngles;
	}

    public void SetCarAndCharacter(int car, int character)
    {
        m_CurrentCharacterIndex = character;
        m_CurrentCarIndex = car;
        // Characters 0–3 use the first animation component and 4–7 the second, e.g. character 5
        // gives 5 / 4 = 1.
        m_CurrentAnimationIndex = character / 4;
        if (m_CurrentCharacterIndex > 3)
        {
            // The clip name joins the rider's gender with the one-based car number, e.g. car 1
            // with character 2 gives "ani_man_moto02".
            m_AnimationName = "ani_woman_moto0" + (car+1);
        }
        else
        {
            m_AnimationName = "ani_man_moto0" + (car+1);
        }
        m_CharacterAnimations[m_CurrentAnimationIndex].Play(m_AnimationName);
        for (int i = 0; i < m_CharacterModels.Length; i++)
        {
            m_CharacterModels[i].SetActive(i== character);
        }

        m_needTilt = car == 0;
    }
}
