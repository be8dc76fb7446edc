/*
 * Runs the second step of a quiz. Start hides Oui2 and Restart. oui then writes the second
 * question into the text box, hides Oui2 and Restart, and shows Question2. Each ChoiceOption
 * method stores its number in ChoiceMade and hides Question2. Options 1 and 3 then show Restart,
 * while option 2 shows Oui3.
 */
using UnityEngine;
using UnityEngine.UI;

public class question2 : MonoBehaviour
{

    //define la variable de chaque element du jeu
    public GameObject TextBox;
    public GameObject Question2;
    public GameObject Question3;
    public GameObject Oui2;
    public GameObject Oui3;
    public GameObject Choice01;
    public GameObject Choice02;
    public GameObject Choice03;
    public GameObject Restart;
    public int ChoiceMade;

    // Start is called before the first frame update
    void Start()
    {
        Oui2.SetActive(false);
        Restart.SetActive(false);
    }

    public void oui()
    {
        TextBox.GetComponent<Text>().text = "Deuxième question : Quelle est la passion de Shirley ?";
        Oui2.SetActive(false);
        Question2.SetActive(true);
        // Hides Restart in case an earlier wrong answer left it showing.
        Restart.SetActive(false);
   }

   public void ChoiceOption1()
   {
        TextBox.GetComponent<Text>().text = "Raté, jeune tocard";
        ChoiceMade = 1;
        Question2.SetActive(false);
        Restart.SetActive(true);
   }

   public void ChoiceOption2() // bonne réponse 
   {
        TextBox.GetComponent<Text>().text = "Bien joueyy";
        ChoiceMade = 2;
        // Shows Oui3 rather than Restart, unlike the other two options.
        Oui3.SetActive(true);
        Question2.SetActive(false);
   }

   public void ChoiceOption3()
   {
        TextBox.GetComponent<Text>().text = "Gros noob";
        ChoiceMade = 3;
        Question2.SetActive(false);
        Restart.SetActive(true);
   }
   // Update is called once per frame
   void Update()
   {
   
   }
}
