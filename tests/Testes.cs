/*
 * xUnit tests that play the menu and Level scenes by stepping Engine.Frame at its default 1/60 s,
 * so 60 frames make one second. Each test starts through Cena, which resets the static state that
 * would otherwise carry over from an earlier test. Cena then loads a scene and runs two frames:
 * the first builds the scene at its end, and the second runs Start and the first Update. The tests
 * then act as the player, through Input fields or by invoking the scripts' button methods, and
 * assert on positions, Text, PlayerPrefs and SceneName. Lookups go through GameObject.Find, so
 * inactive objects read as null and spawned ones carry the "(Clone)" suffix.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class: the engine's state is static, so the tests run one after another.
public class Testes
{
    static void Cena(string nome, int level = 0)
    {
        Cenas.Registrar();
        PlayerPrefs.SetInt("levelAtual", level);
        Time.timeScale = 1;
        Input.touchCount = 0;
        Engine.Ended = false;
        SceneManager.LoadScene(nome);
        Quadros(2);
    }

    static void Quadros(int n)
    {
        // Unlike the console runner's loop, this keeps running frames after Ended is set.
        for (var i = 0; i < n; i++) Engine.Frame();
    }

    static void Toque(float x, float y)
    {
        Input.touchCount = 1;
        Input.acceleration = new Vector3(x, y, 0);
    }

    static GameObject Achar(string nome) => GameObject.Find(nome);

    [Fact]
    public void MenuAbreAsCenasESai()
    {
        Cena("Main");
        foreach (var (botao, cena) in new[] { ("IniciarTutorial", "Tutorial"), ("IniciarMenuInicial", "Main"),
            ("IniciarCreditos", "creditos"), ("IniciarMenuInicial", "Main"), ("IniciarJogo", "Level") })
        {
            // Invoking the method by name acts as the button tap, and one frame lets the pending
            // load happen.
            typeof(MenuInicial).GetMethod(botao).Invoke(Achar("menu").GetComponent<MenuInicial>(), null);
            Quadros(1);
            Assert.Equal(cena, Engine.SceneName);
        }
        Cena("Main");
        Achar("menu").GetComponent<MenuInicial>().Sair();
        Assert.True(Engine.Ended);
    }

    [Fact]
    public void LevelSalvoEscolheObstaculoERotulo()
    {
        Cena("Level", 1);
        Assert.NotNull(Achar("obstaculo1(Clone)"));
        var rotulo = Achar("textoLevel").GetComponent<Text>();
        Assert.Equal("Level 1", rotulo.text);
        Assert.True(rotulo.enabled);
        // 180 frames are 3 s, the tempoFinal that Cenas gives the label, after which the label
        // must be hidden.
        Quadros(180);
        Assert.False(rotulo.enabled);
    }

    [Fact]
    public void MinhocaAndaSoEnquantoToca()
    {
        Cena("Level");
        var player = Achar("player");
        Toque(1, -0.5f);
        Quadros(30);
        Assert.True(player.transform.position.x > -7.5f);
        Assert.Equal(0, player.transform.position.y);
        Assert.True(player.GetComponent<Animator>().GetBool("up"));
        Input.touchCount = 0;
        Quadros(1);
        var parada = player.transform.position;
        Quadros(30);
        Assert.Equal(parada, player.transform.position);
        Assert.False(player.GetComponent<Animator>().GetBool("up"));
    }

    [Fact]
    public void MinhocaNaoSaiDaVistaDaCamera()
    {
        Cena("Level");
        Toque(-1, 1);
        Quadros(120);
        // The camera is 10 units away with a 60° field. Half height is 10·tan 30° ≈ 5.77 and half
        // width is 5.77·16/9 ≈ 10.26, so two seconds of tilt (-1, 1) must pin the player at the
        // top-left corner (-10.26, 5.77).
        var meiaAltura = 10 * MathF.Tan(MathF.PI / 6);
        Assert.Equal(-meiaAltura * 16 / 9, Achar("player").transform.position.x, 0.01f);
        Assert.Equal(meiaAltura, Achar("player").transform.position.y, 0.01f);
    }

    [Fact]
    public void OndaSurgeTocaAndaESome()
    {
        Cena("Level");
        // The 4 s of tempoInstanciaVentoOnda are 240 frames. After Cena's two frames and 236 more,
        // no wave exists yet, but six frames later one does, near spawnOndas at x -11.
        Quadros(236);
        Assert.Null(Achar("ondaVento(Clone)"));
        Quadros(6);
        var onda = Achar("ondaVento(Clone)");
        Assert.InRange(onda.transform.position.x, -11, -10.5f);
        Assert.True(onda.GetComponent<AudioSource>().playing);
        Quadros(225);
        Assert.Null(Achar("ondaVento(Clone)"));
    }

    [Fact]
    public void OndaMataSoMinhocaQueSeMoveEPassaroALeva()
    {
        Cena("Level", 1);
        var player = Achar("player");
        // Standing still for 5 s, the player survives and no bird comes; moving while waves pass
        // kills it and sends exactly one bird.
        Quadros(300);
        Assert.True(player.GetComponent<Minhoca>().estadoVida);
        Assert.Null(Achar("passaro(Clone)"));
        Toque(0, -0.5f);
        Quadros(240);
        Assert.False(player.GetComponent<Minhoca>().estadoVida);
        Assert.Single(Engine.Objects, o => o.name == "passaro(Clone)");
        Quadros(180);
        Assert.False(player.GetComponent<Renderer>().enabled);
        Assert.Null(Achar("passaro(Clone)"));
        Assert.NotNull(Achar("gameOver(Clone)"));
        Quadros(360);
        Assert.Equal("Main", Engine.SceneName);
        Assert.Equal(0, PlayerPrefs.GetInt("levelAtual"));
    }

    [Fact]
    public void ChegadaSalvaProximoLevelOuTerminaNoUltimo()
    {
        Cena("Level");
        Quadros(450);
        Assert.False(Achar("chegada").GetComponent<ChegadaBehavior>().chegou);
        Assert.Equal(0, PlayerPrefs.GetInt("levelAtual"));
        Cena("Level");
        Toque(1, -0.5f);
        Quadros(90);
        Assert.Equal(1, PlayerPrefs.GetInt("levelAtual"));
        Assert.NotNull(Achar("obstaculo1(Clone)"));
        Cena("Level", 2);
        Toque(1, -0.5f);
        Quadros(90);
        Assert.Equal(0, PlayerPrefs.GetInt("levelAtual"));
        Assert.Null(Achar("player"));
        Assert.NotNull(Achar("gameOver(Clone)"));
        Quadros(300);
        Assert.Null(Achar("ondaVento(Clone)"));
        Assert.Equal("Level", Engine.SceneName);
    }

    [Fact]
    public void PausaCongelaOTempoEOSom()
    {
        Cena("Level");
        Quadros(240);
        var onda = Achar("ondaVento(Clone)");
        var ui = Achar("textoLevel").GetComponent<UILevelInfo>();
        ui.AtivarPause();
        // Engine.Frame scales deltaTime by timeScale, so at 0 the wave's position must not change.
        Quadros(2);
        var x = onda.transform.position.x;
        Quadros(10);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Achar("painelPause").activeSelf);
        Assert.True(onda.GetComponent<AudioSource>().paused);
        Assert.Equal(x, onda.transform.position.x);
        ui.DesativarPause();
        Quadros(2);
        Assert.Equal(1, Time.timeScale);
        // Null because Find skips the panel once it is inactive again.
        Assert.Null(Achar("painelPause"));
        Assert.False(onda.GetComponent<AudioSource>().paused);
        ui.AtivarPause();
        ui.SairMenuInicial();
        Quadros(1);
        Assert.Equal("Main", Engine.SceneName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RotuloMostraInclinacaoX()
    {
        Cena("Level");
        Toque(0.25f, 0);
        Quadros(1);
        Assert.Equal(0.25f.ToString(), Achar("inclinacao").GetComponent<Text>().text);
    }
}
