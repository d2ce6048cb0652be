/*
 * Builds every scene in code and registers the builders in Engine.Scenes under the names that
 * SceneManager.LoadScene is given. The three menu names share one builder that makes a lone
 * MenuInicial object. "Level" creates the camera, player, goal, labels and the Gerenciador, then
 * hands the manager its prefabs and spawn points. Colocar and Objeto each return the object they
 * change, so their calls nest. Registrar must run before any scene loads: Engine.Frame looks the
 * pending name up by indexer, and an unregistered name throws KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The scenes the scripts load, built in code in place of the engine's scene files; art is a blank
// Renderer.
public static class Cenas
{
    public static void Registrar()
    {
        // Assigning through the indexer lets Registrar run again, as the tests do before each
        // scene, without a duplicate-key error.
        foreach (var nome in new[] { "Main", "Tutorial", "creditos" })
        {
            Engine.Scenes[nome] = () => new GameObject("menu").AddComponent<MenuInicial>();
        }
        Engine.Scenes["Level"] = Level;
    }

    static GameObject Colocar(GameObject obj, float x, float y)
    {
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    /// <summary>
    /// A width of zero or less adds no Collider, so the object is drawn but never overlaps
    /// anything, as with the obstacle prefabs below; the box is always 1 deep.
    /// </summary>
    static GameObject Objeto(GameObject obj, float largura, float altura)
    {
        obj.AddComponent<Renderer>();
        if (largura > 0) obj.AddComponent<Collider>().size = new Vector3(largura, altura, 1);
        return obj;
    }

    static void Level()
    {
        // The tag is how Camera.main finds it, and z -10 places it 10 units from the z = 0 plane
        // where Colocar puts every object.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        var gerenciadorObj = new GameObject("Gerenciador");
        var gerenciador = gerenciadorObj.AddComponent<Gerenciador>();

        var player = Objeto(Colocar(new GameObject("player"), -8, 0), 1, 1);
        var minhoca = player.AddComponent<Minhoca>();
        minhoca.velocidade = 3;
        minhoca.velocidadeAcelerometro = 20;
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        player.AddComponent<MinhocaAnim>();
        // The player's 1×1 box at x -8 and this 2×2 box at x 8 overlap once their centres are
        // closer than (1+2)/2 = 1.5 on both x and y.
        var chegada = Objeto(Colocar(new GameObject("chegada"), 8, 0), 2, 2);
        chegada.AddComponent<ChegadaBehavior>().gerenciador = gerenciadorObj;

        var textoLevel = new GameObject("textoLevel");
        var ui = textoLevel.AddComponent<UILevelInfo>();
        ui.texto = textoLevel.AddComponent<Text>();
        ui.tempoFinal = 3;
        ui.gerenciador = gerenciadorObj;
        ui.painelPause = new GameObject("painelPause");
        ui.painelPause.AddComponent<Text>().text = "Pausa";
        // Inactive from the start, so GameObject.Find and the printed screen skip it until it is
        // shown.
        ui.painelPause.SetActive(false);
        var inclinacao = new GameObject("inclinacao");
        inclinacao.AddComponent<Text>();
        inclinacao.AddComponent<Texto>();

        // Prefabs are not live objects, so this Text appears only in a clone.
        var gameOver = Engine.Prefab("gameOver");
        gameOver.AddComponent<UIGameOver>();
        gameOver.AddComponent<Text>().text = "Game Over";
        var onda = Objeto(Engine.Prefab("ondaVento"), 1, 12);
        onda.tag = "ondaVento";
        var ondaVento = onda.AddComponent<OndaVentoBehavior>();
        ondaVento.velocidade = 6;
        ondaVento.som = new AudioClip();
        onda.AddComponent<AudioSource>();
        var passaro = Objeto(Engine.Prefab("passaro"), 1, 1);
        var passaroBehavior = passaro.AddComponent<PassaroBehavior>();
        passaroBehavior.velocidade = 8;
        passaroBehavior.prefabGameOver = gameOver.transform;
        passaro.AddComponent<Animator>();

        gerenciador.tempoInstanciaVentoOnda = 4;
        gerenciador.minhoca = player;
        gerenciador.ondaVentoPrefab = onda.transform;
        gerenciador.passaroPrefab = passaro.transform;
        gerenciador.prefabGameOver = gameOver.transform;
        gerenciador.listObstaculosPrefab = new List<Transform>();
        for (var i = 0; i < 3; i++)
        {
            gerenciador.listObstaculosPrefab.Add(Objeto(Engine.Prefab("obstaculo" + i), 0, 0).transform);
        }
        gerenciador.spawnOndas = Colocar(new GameObject("spawnOndas"), -11, 0);
        gerenciador.spawnPassaroInicio = Colocar(new GameObject("spawnPassaroInicio"), -10, 6);
        gerenciador.spawnPassaroFim = Colocar(new GameObject("spawnPassaroFim"), 10, 6);
        gerenciador.objChegada = chegada;
        gerenciador.textoLevel = textoLevel;
    }
}
