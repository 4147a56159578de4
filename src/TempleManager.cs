using UnityEngine;
using UnityEngine.SceneManagement;  // Diperlukan untuk manipulasi scene

public class TempleManager : MonoBehaviour
{
    public int health;
    // Method untuk mengurangi health dan cek game over
    public void Raze(int damage)
    {
        if (health > 0)
        {
            health -= damage;
        }
        if (health <= 0)
        {
            Debug.Log("Game Over");
            // Load scene End dari Build Settings
            SceneManager.LoadScene("End");
        }
    }
}
