/*
 * Swaps terrain splat layers at runtime from keyboard input. Each key handler calls
 * UpdateTerrainTexture, which moves one layer's paint weights into another across the whole
 * alphamap and writes them back. Holding P, O, J or N folds three layers into the remaining one.
 * Pressing Space moves layer 0 into 3, and releasing C moves 3 back into 0.
 */
using UnityEngine;
using UnityEngine.AI;

public class TerrainTextureChanger : MonoBehaviour
{
    public Terrain terrain;
    public GameObject hills;
    public GameObject desirt;
    public GameObject snow;
    public GameObject jungle;
   
    int Qid;
    // Start is called before the first frame update
    void Start()
    {
        Qid = PlayerPrefs.GetInt("Quest");
    }

    // Update is called once per frame
    void Update()
    {


        print("s");
        // GetKey is true on every frame the key is held, so the full alphamap is read and
        // rewritten each frame until release.
        if (Input.GetKey(KeyCode.P))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 0, 3);
            UpdateTerrainTexture(terrain.terrainData, 1, 3);
            UpdateTerrainTexture(terrain.terrainData, 2, 3);
        }
        if (Input.GetKey(KeyCode.O))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 3, 0);
            UpdateTerrainTexture(terrain.terrainData, 1, 0);
            UpdateTerrainTexture(terrain.terrainData, 2, 0);
        }
        if (Input.GetKey(KeyCode.J))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 0, 2);
            UpdateTerrainTexture(terrain.terrainData, 1, 2);
            UpdateTerrainTexture(terrain.terrainData, 3, 2);
        }
        if (Input.GetKey(KeyCode.N))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 2, 1);
            UpdateTerrainTexture(terrain.terrainData, 0, 1);
            UpdateTerrainTexture(terrain.terrainData, 3, 1);
        }


        if (Input.GetKeyDown(KeyCode.Space))
        {

            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 0, 3);
        }

        if (Input.GetKeyUp(KeyCode.C))
        {

            UpdateTerrainTexture(terrain.terrainData, 3, 0);
        }
    }

    // name is self explanatory
    static void UpdateTerrainTexture(TerrainData terrainData, int textureNumberFrom, int textureNumberTo)
    {
        // Both layer indices must be below the terrain's alphamap layer count.
        var splatmapData = terrainData.GetAlphamaps(0, 0, terrainData.alphamapWidth, terrainData.alphamapHeight);

        for (var y = 0; y < terrainData.alphamapWidth; y++)
        {
            for (int x = 0; x < terrainData.alphamapHeight; x++)
            {
                // Each cell's target weight becomes the larger of the two and the source drops to
                // zero. For example, from 0.6 and to 0.3 give to 0.6 and from 0, so cell totals
                // are not preserved.
                splatmapData[y, x, textureNumberTo] = Mathf.Max(splatmapData[y, x, textureNumberFrom], splatmapData[y, x, textureNumberTo]);
                splatmapData[y, x, textureNumberFrom] = 0f;
            }
        }

        // Nothing changes on the terrain until this write-back.
        terrainData.SetAlphamaps(0, 0, splatmapData);
    }

    /// <summary>
    /// These helpers are fixed pairs for the same move; greenToSnow, for instance, moves layer 0
    /// into layer 1.
    /// </summary>
    void greenToSnow()
    {
        UpdateTerrainTexture(terrain.terrainData, 0, 1);
    }

    void desertToGreen()
    {
        UpdateTerrainTexture(terrain.terrainData, 2, 0);
    }
    void greenToDesert()
    {
        UpdateTerrainTexture(terrain.terrainData, 0, 2);
    }
    void desertToSnow()
    {
        UpdateTerrainTexture(terrain.terrainData, 2, 1);
    }
    void SnowToGreen()
    {
        UpdateTerrainTexture(terrain.terrainData, 1, 0);
    }
    void SnowTODesert()
    {
        UpdateTerrainTexture(terrain.terrainData, 1, 2);
    }
}
