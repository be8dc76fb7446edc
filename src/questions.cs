/*
 * Runs the first step of a quiz. Start hides all three question panels, Oui2 and Restart. oui then
 * writes the first question into the text box, hides Oui1 and shows Question1. Each ChoiceOption
 * method stores its number in ChoiceMade and hides Question1. Options 1 and 3 then show Restart,
 * while option 2 shows Oui2 instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class questions : MonoBehaviour
{

    //define la variable de chaque element du jeu
    public GameObject TextBox;
    public GameObject Question1;
    public GameObject Question2;
    public GameObject Question3;
    public GameObject Oui1;
    public GameObject Oui2;
    public GameObject Choice01;
    public GameObject Choice02;
    public GameObject Choice03;
    public GameObject Restart;
    /// <summary>
    /// Set to 1, 2 or 3 by the matching ChoiceOption method; before any choice it keeps whatever
    /// value it started with.
    /// </summary>
    public int ChoiceMade;

    // Start is called before the first frame update
    void Start()
    {
        Question1.SetActive(false);
        Question2.SetActive(false);
        Question3.SetActive(false);
        Oui2.SetActive(false);
        Restart.SetActive(false);
    }

    public void oui()
    {
        TextBox.GetComponent<Text>().text = "Première question : Quelle est la réponse de la vie ?";
        Oui1.SetActive(false);
        Question1.SetActive(true);
        Restart.SetActive(false);
   }

   public void ChoiceOption1()
   {
        TextBox.GetComponent<Text>().text = "Gros noob";
        ChoiceMade = 1;
        Restart.SetActive(true);
        Question1.SetActive(false);
   }

   public void ChoiceOption2() // bonne réponse 
   {
        TextBox.GetComponent<Text>().text = "Bien joueyy";
        Oui2.SetActive(true);
        ChoiceMade = 2;
        Question1.SetActive(false);
   }

   public void ChoiceOption3()
   {
        TextBox.GetComponent<Text>().text = "Gros noob";
        ChoiceMade = 3;
        Restart.SetActive(true);
        Question1.SetActive(false);
   }

   // Update is called once per frame
   void Update()
   {
   
   }
}
