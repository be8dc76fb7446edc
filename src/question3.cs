/*
 * Runs the last step of a quiz. Start hides Oui3 and Restart. oui then writes the final question
 * into the text box, hides Oui3 and Restart, and shows Question3. Each ChoiceOption method stores
 * its number in ChoiceMade and hides Question3. Options 1 and 2 then show Restart, while option 3
 * shows crystalball instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class question3 : MonoBehaviour
{

    //define la variable de chaque element du jeu
    public GameObject TextBox;
    public GameObject Question3;
    public GameObject Oui3;
    public GameObject Choice01;
    public GameObject Choice02;
    public GameObject Choice03;
    public GameObject Restart;
    public int ChoiceMade;
    /// <summary>
    /// Only ChoiceOption3 shows this object, and this script never hides it, so its visibility
    /// before then comes from the scene.
    /// </summary>
    public GameObject crystalball;

    // Start is called before the first frame update
    void Start()
    {
        Oui3.SetActive(false);
        Restart.SetActive(false);
    }

    public void oui()
    {
        TextBox.GetComponent<Text>().text = "Dernière question : Pourquoi mon nom est Irma ?";
        Oui3.SetActive(false);
        Question3.SetActive(true);
        Restart.SetActive(false);
   }

   public void ChoiceOption1()
   {
        TextBox.GetComponent<Text>().text = "Mouhahah";
        ChoiceMade = 1;
        Question3.SetActive(false);
        Restart.SetActive(true);
   }

   public void ChoiceOption2() 
   {
        TextBox.GetComponent<Text>().text = "Pffff";
        ChoiceMade = 2;
        Question3.SetActive(false);
        Restart.SetActive(true);
   }

   public void ChoiceOption3() // bonne réponse 
   {
        TextBox.GetComponent<Text>().text = "Bien joueyy, tu mérites l'artefact !";
        ChoiceMade = 3;
        Question3.SetActive(false);
        crystalball.SetActive(true);
   }

   // Update is called once per frame
   void Update()
   {
   
   }
}
