using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Resumes or starts fresh based on one PlayerPrefs int; a missing key reads as 0, meaning not
/// started.
/// </summary>
public class GameManager : MonoBehaviour
{
    // Oyun durumu anahtarı
    private const string gameStatusKey = "GameStatus";

    // Oyun durumları için sabitler
    private const int gameInProgress = 1;
    private const int gameNotStarted = 0;

    void Start()
    {
        // Oyun başlangıcında oyun durumunu kontrol edin
        int gameStatus = PlayerPrefs.GetInt(gameStatusKey, gameNotStarted);

        // Any saved session sends the player straight to "Continue" as soon as this scene starts.
        if (gameStatus == gameInProgress)
        {
            SceneManager.LoadScene("Continue"); // Eğer oyun devam ediyorsa, "Devam Et" sahnesini aç
        }
    }

    // "Yeni Oyun" butonuna tıklandığında çağrılacak fonksiyon
    public void StartNewGame()
    {
        // Eski oyun ilerlemesini sıfırlayın
        PlayerPrefs.DeleteAll(); // Tüm PlayerPrefs verilerini sil

        // Oyun durumu kaydetme işlemini yapın
        SaveGameStatus();

        // Yeni oyunu başlatın (sahne yüklemesi vb.)
        SceneManager.LoadScene("new game"); // Yeni Oyun sahnesini aç
    }

    // "Devam Et" butonuna tıklandığında çağrılacak fonksiyon
    public void ContinueGame()
    {
        // Eğer oyun durumu "InProgress" ise devam eden oyunu başlatın
        if (PlayerPrefs.GetInt(gameStatusKey, gameNotStarted) == gameInProgress)
        {
            // Otherwise StartNewGame runs, which both clears prefs and saves the in-progress flag.
            SceneManager.LoadScene("Continue"); // Devam Et sahnesini aç
        }
        else
        {
            // Oyun durumu "InProgress" değilse yeni oyun başlatın
            StartNewGame();
        }
    }

    // Oyun durumunu kaydeden fonksiyon
    public void SaveGameStatus()
    {
        // Oyun durumunu "InProgress" olarak kaydedin
        PlayerPrefs.SetInt(gameStatusKey, gameInProgress);
        // Save flushes to disk now, so the flag survives a crash or forced quit.
        PlayerPrefs.Save();
    }
}
