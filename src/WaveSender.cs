/*
 * Turns a player touching a trigger collider into the start of the next enemy wave. Start caches
 * the ManagerWave and AudioSource found on the same GameObject. For colliders tagged Player,
 * OnTriggerEnter then asks ManagerWave to advance, plays the sound, and passes ManagerWave's
 * currentWave to SpawnEnemies. SpawnEnemies is a fixed table that maps waves 1 to 99 onto one or
 * more ManagerWave.SpawnEnemy calls, each with five integer arguments, and maps wave 100 onto
 * ManagerWave.GameFinished. All spawning and game-state changes happen inside ManagerWave; this
 * component only decides which calls to make for which wave.
 */
using UnityEngine;

public class WaveSender : MonoBehaviour
{
    /// <summary>
    /// Both references are filled once in Start and reused on every trigger entry. They are looked
    /// up only on this GameObject, so if either component is absent the field stays null and the
    /// first Player entry throws when it is used.
    /// </summary>
    ManagerWave m;
    AudioSource sounder;

    private void Start()
    {
        m = GetComponent<ManagerWave>();
        sounder = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Level is started when you touch the sensor
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // The tag is compared as a string, so only colliders whose tag is exactly Player start a
        // wave. Every such entry starts one more wave, including repeated entries by the same
        // object.
        if (other.tag == "Player")
        {
            // NextWave runs before currentWave is read on the spawn line, so the table is looked
            // up with the value NextWave leaves behind, not the earlier one. For example, if
            // currentWave reads 3 afterwards, case 3 issues two SpawnEnemy calls, with first
            // arguments 2 and 0.
            m.NextWave();
            // The sound plays before any spawning and on every Player entry, including one whose
            // wave number matches no case.
            sounder.Play();
            SpawnEnemies(m.currentWave);
        }
    }

    /// <summary>
    /// Public, so it can also be called with a wave number directly. Any value outside 1 to 100,
    /// such as 0, a negative number or 101, matches no case and does nothing: no enemies spawn and
    /// the game is not finished. In every case the fifth argument equals the number of SpawnEnemy
    /// calls in that case (1, 2, 3, or 5 in wave 99). In cases with several calls the fourth
    /// argument runs 7, 10, 13, 16, 19 by call order, except for the second call of wave 31, which
    /// uses 9. Keep both patterns when adding or removing calls.
    /// </summary>
    public void SpawnEnemies(int i)
    {
        switch (i)
        {
            //LEVEL1----------1-10----------
            case 1:
                // Waves 1 to 10 use only first-argument values 0 to 2. The third argument starts
                // here at 75 and grows with the wave number, though not at every step.
                m.SpawnEnemy(0, 5, 75, 7, 1);
                break;
            case 2:
                m.SpawnEnemy(1, 5, 75, 7, 1);
                break;
            case 3:
                // Up to wave 10, calls within one case may use different third values, here 75 and
                // 100. From wave 11 on, every call in a case shares the same third value.
                m.SpawnEnemy(2, 5, 75, 7, 2);
                m.SpawnEnemy(0, 10, 100, 10, 2);
                break;
            case 4:
                m.SpawnEnemy(1, 15, 175, 7, 1);
                break;
            case 5:
                m.SpawnEnemy(2, 20, 175, 7, 2);
                m.SpawnEnemy(0, 20, 250, 10, 2);
                break;
            case 6:
                m.SpawnEnemy(1, 25, 300, 7, 1);
                break;
            case 7:
                m.SpawnEnemy(2, 25, 350, 7, 1);
                break;
            case 8:
                m.SpawnEnemy(0, 30, 400, 7, 2);
                m.SpawnEnemy(1, 35, 400, 10, 2);
                break;
            case 9:
                m.SpawnEnemy(2, 30, 450, 7, 1);
                break;
            case 10:
                // After 450 in wave 9, the third value falls back to 350 and 400 here. Like every
                // tenth wave up to 90, this wave issues three calls.
                m.SpawnEnemy(0, 35, 350, 7, 3);
                m.SpawnEnemy(1, 35, 350, 10, 3);
                m.SpawnEnemy(2, 45, 400, 13, 3);
                break;
            //LEVEL2----------11-20----------
            case 11:
                // Waves 11 to 20 switch to first-argument values 3 to 5.
                m.SpawnEnemy(3, 65, 600, 7, 2);
                m.SpawnEnemy(4, 75, 600, 10, 2);
                break;
            case 12:
                m.SpawnEnemy(5, 70, 700, 7, 1);
                break;
            case 13:
                m.SpawnEnemy(3, 80, 800, 7, 3);
                m.SpawnEnemy(4, 80, 800, 10, 3);
                m.SpawnEnemy(5, 90, 800, 13, 3);
                break;
            case 14:
                m.SpawnEnemy(3, 95, 900, 7, 1);
                break;
            case 15:
                m.SpawnEnemy(4, 115, 1000, 7, 1);
                break;
            case 16:
                m.SpawnEnemy(5, 100, 1100, 7, 2);
                m.SpawnEnemy(3, 90, 1100, 10, 2);
                break;
            case 17:
                m.SpawnEnemy(4, 90, 1200, 7, 1);
                break;
            case 18:
                m.SpawnEnemy(5, 95, 1300, 7, 2);
                m.SpawnEnemy(3, 95, 1300, 10, 2);
                break;
            case 19:
                m.SpawnEnemy(4, 105, 1400, 7, 1);
                break;
            case 20:
                m.SpawnEnemy(5, 100, 1500, 7, 3);
                m.SpawnEnemy(3, 90, 1500, 10, 3);
                m.SpawnEnemy(4, 120, 1500, 13, 3);
                break;
            //LEVEL3----------21-30----------
            case 21:
                // Waves 21 to 30 use first-argument values 6 to 8.
                m.SpawnEnemy(6, 105, 1700, 7, 2);
                m.SpawnEnemy(7, 115, 1700, 10, 2);
                break;
            case 22:
                m.SpawnEnemy(8, 120, 1900, 7, 1);
                break;
            case 23:
                m.SpawnEnemy(6, 135, 2100, 7, 1);
                break;
            case 24:
                m.SpawnEnemy(7, 120, 2300, 7, 1);
                break;
            case 25:
                m.SpawnEnemy(8, 135, 2500, 7, 2);
                m.SpawnEnemy(6, 125, 2500, 10, 2);
                break;
            case 26:
                m.SpawnEnemy(7, 120, 2700, 7, 1);
                break;
            case 27:
                m.SpawnEnemy(8, 130, 2900, 7, 2);
                m.SpawnEnemy(6, 130, 2900, 10, 2);
                break;
            case 28:
                m.SpawnEnemy(7, 130, 3100, 7, 1);
                break;
            case 29:
                m.SpawnEnemy(8, 135, 3300, 7, 1);
                break;
            case 30:
                m.SpawnEnemy(6, 110, 3500, 7, 3);
                m.SpawnEnemy(7, 120, 3500, 10, 3);
                m.SpawnEnemy(8, 130, 3500, 13, 3);
                break;
            //LEVEL4----------31-40----------
            case 31:
                // Waves 31 to 40 use only first-argument values 9 and 10, so a case may repeat one
                // value, as wave 35 does with 9.
                m.SpawnEnemy(9, 125, 3800, 7, 2);
                m.SpawnEnemy(10, 125, 3800, 9, 2);
                break;
            case 32:
                m.SpawnEnemy(9, 130, 4100, 7, 1);
                break;
            case 33:
                m.SpawnEnemy(10, 135, 4400, 7, 2);
                m.SpawnEnemy(9, 145, 4400, 10, 2);
                break;
            case 34:
                m.SpawnEnemy(10, 150, 4700, 7, 1);
                break;
            case 35:
                m.SpawnEnemy(9, 145, 5000, 7, 3);
                m.SpawnEnemy(10, 145, 5000, 10, 3);
                m.SpawnEnemy(9, 145, 5000, 13, 3);
                break;
            case 36:
                m.SpawnEnemy(10, 150, 5300, 7, 1);
                break;
            case 37:
                m.SpawnEnemy(9, 155, 5600, 7, 1);
                break;
            case 38:
                m.SpawnEnemy(10, 160, 5900, 7, 2);
                m.SpawnEnemy(9, 160, 5900, 10, 2);
                break;
            case 39:
                m.SpawnEnemy(10, 165, 6200, 7, 1);
                break;
            case 40:
                m.SpawnEnemy(9, 160, 6500, 7, 3);
                m.SpawnEnemy(10, 150, 6500, 10, 3);
                m.SpawnEnemy(9, 150, 6500, 13, 3);
                break;
            //LEVEL5----------41-50----------
            case 41:
                // From wave 41 the first-argument groups repeat in the order of waves 1 to 40: 0
                // to 2, then 3 to 5, 6 to 8, and 9 and 10. From here on the second value rises
                // with each wave and the third never falls; for example, wave 51 keeps wave 50's
                // 10500.
                m.SpawnEnemy(0, 155, 6900, 7, 2);
                m.SpawnEnemy(1, 155, 6900, 10, 2);
                break;
            case 42:
                m.SpawnEnemy(2, 160, 7300, 7, 1);
                break;
            case 43:
                m.SpawnEnemy(0, 165, 7700, 7, 2);
                m.SpawnEnemy(1, 165, 7700, 10, 2);
                break;
            case 44:
                m.SpawnEnemy(2, 170, 8100, 7, 1);
                break;
            case 45:
                m.SpawnEnemy(0, 175, 8500, 7, 3);
                m.SpawnEnemy(1, 175, 8500, 10, 3);
                m.SpawnEnemy(2, 175, 8500, 13, 3);
                break;
            case 46:
                m.SpawnEnemy(0, 180, 8900, 7, 2);
                m.SpawnEnemy(1, 180, 8900, 10, 2);
                break;
            case 47:
                m.SpawnEnemy(2, 185, 9300, 7, 1);
                break;
            case 48:
                m.SpawnEnemy(0, 190, 9700, 7, 2);
                m.SpawnEnemy(1, 190, 9700, 10, 2);
                break;
            case 49:
                m.SpawnEnemy(2, 195, 10100, 7, 1);
                break;
            case 50:
                m.SpawnEnemy(0, 200, 10500, 7, 3);
                m.SpawnEnemy(1, 200, 10500, 10, 3);
                m.SpawnEnemy(2, 200, 10500, 13, 3);
                break;
            //LEVEL6----------51-60----------
            case 51:
                // Waves 51 to 60 reuse values 3 to 5. The third value steps by 200 at first, then
                // by 100 or 200 (11300, 11500, 11600, 11700, 11800, 12000).
                m.SpawnEnemy(3, 210, 10500, 7, 2);
                m.SpawnEnemy(4, 210, 10500, 10, 2);
                break;
            case 52:
                m.SpawnEnemy(5, 220, 10700, 7, 1);
                break;
            case 53:
                m.SpawnEnemy(3, 230, 10900, 7, 2);
                m.SpawnEnemy(4, 230, 10900, 10, 2);
                break;
            case 54:
                m.SpawnEnemy(5, 240, 11100, 7, 1);
                break;
            case 55:
                m.SpawnEnemy(3, 250, 11300, 7, 3);
                m.SpawnEnemy(4, 250, 11300, 10, 3);
                m.SpawnEnemy(5, 250, 11300, 13, 3);
                break;
            case 56:
                m.SpawnEnemy(3, 260, 11500, 7, 1);
                break;
            case 57:
                m.SpawnEnemy(4, 270, 11600, 7, 2);
                m.SpawnEnemy(5, 270, 11600, 10, 2);
                break;
            case 58:
                m.SpawnEnemy(3, 280, 11700, 7, 2);
                m.SpawnEnemy(4, 280, 11700, 10, 2);
                break;
            case 59:
                m.SpawnEnemy(5, 290, 11800, 7, 1);
                break;
            case 60:
                m.SpawnEnemy(3, 300, 12000, 7, 3);
                m.SpawnEnemy(4, 300, 12000, 10, 3);
                m.SpawnEnemy(5, 300, 12000, 13, 3);
                break;
            //LEVEL7----------61-70----------
            case 61:
                // Waves 61 to 70 reuse values 6 to 8, and wave 61 returns to a single call after
                // the three calls of wave 60.
                m.SpawnEnemy(6, 305, 12000, 7, 1);
                break;
            case 62:
                m.SpawnEnemy(7, 310, 12200, 7, 2);
                m.SpawnEnemy(8, 310, 12200, 10, 2);
                break;
            case 63:
                m.SpawnEnemy(6, 315, 12400, 7, 1);
                break;
            case 64:
                m.SpawnEnemy(7, 320, 12600, 7, 2);
                m.SpawnEnemy(8, 320, 12600, 10, 2);
                break;
            case 65:
                m.SpawnEnemy(6, 325, 12750, 7, 1);
                break;
            case 66:
                m.SpawnEnemy(7, 330, 12900, 7, 3);
                m.SpawnEnemy(8, 330, 12900, 10, 3);
                m.SpawnEnemy(6, 330, 12900, 13, 3);
                break;
            case 67:
                m.SpawnEnemy(7, 335, 13000, 7, 1);
                break;
            case 68:
                m.SpawnEnemy(8, 340, 13200, 7, 2);
                m.SpawnEnemy(6, 340, 13200, 10, 2);
                break;
            case 69:
                m.SpawnEnemy(7, 345, 13350, 7, 1);
                break;
            case 70:
                m.SpawnEnemy(8, 350, 13500, 7, 3);
                m.SpawnEnemy(6, 350, 13500, 10, 3);
                m.SpawnEnemy(7, 350, 13500, 13, 3);
                break;
            //LEVEL8----------71-80----------
            case 71:
                // Waves 71 to 80 reuse values 9 and 10. Waves 73, 77 and 80 repeat one of them
                // within a three-call case.
                m.SpawnEnemy(10, 355, 13500, 7, 2);
                m.SpawnEnemy(9, 355, 13500, 10, 2);
                break;
            case 72:
                m.SpawnEnemy(10, 360, 13700, 7, 1);
                break;
            case 73:
                m.SpawnEnemy(9, 365, 13900, 7, 3);
                m.SpawnEnemy(10, 365, 13900, 10, 3);
                m.SpawnEnemy(9, 365, 13900, 13, 3);
                break;
            case 74:
                m.SpawnEnemy(10, 370, 14100, 7, 1);
                break;
            case 75:
                m.SpawnEnemy(9, 375, 14250, 7, 2);
                m.SpawnEnemy(10, 375, 14250, 10, 2);
                break;
            case 76:
                m.SpawnEnemy(9, 380, 14400, 7, 1);
                break;
            case 77:
                m.SpawnEnemy(10, 385, 14600, 7, 3);
                m.SpawnEnemy(9, 385, 14600, 10, 3);
                m.SpawnEnemy(10, 385, 14600, 13, 3);
                break;
            case 78:
                m.SpawnEnemy(9, 390, 14950, 7, 1);
                break;
            case 79:
                m.SpawnEnemy(10, 395, 15200, 7, 2);
                m.SpawnEnemy(9, 395, 15200, 10, 2);
                break;
            case 80:
                m.SpawnEnemy(10, 400, 15500, 7, 3);
                m.SpawnEnemy(9, 400, 15500, 10, 3);
                m.SpawnEnemy(10, 400, 15500, 13, 3);
                break;
            //LEVEL9----------81-90----------
            case 81:
                // Waves 81 to 90 mix first-argument values 3 to 8 within a case, pairing values
                // that waves 11 to 30 kept in separate levels.
                m.SpawnEnemy(3, 405, 15500, 7, 2);
                m.SpawnEnemy(6, 405, 15500, 10, 2);
                break;
            case 82:
                m.SpawnEnemy(4, 410, 15650, 7, 2);
                m.SpawnEnemy(7, 410, 15650, 10, 2);
                break;
            case 83:
                m.SpawnEnemy(5, 415, 15800, 7, 1);
                break;
            case 84:
                m.SpawnEnemy(8, 420, 16000, 7, 2);
                m.SpawnEnemy(3, 420, 16000, 10, 2);
                break;
            case 85:
                m.SpawnEnemy(6, 425, 16100, 7, 1);
                break;
            case 86:
                m.SpawnEnemy(4, 430, 16300, 7, 3);
                m.SpawnEnemy(7, 430, 16300, 10, 3);
                m.SpawnEnemy(5, 430, 16300, 13, 3);
                break;
            case 87:
                m.SpawnEnemy(8, 435, 16500, 7, 2);
                m.SpawnEnemy(3, 435, 16500, 10, 2);
                break;
            case 88:
                m.SpawnEnemy(6, 440, 16700, 7, 1);
                break;
            case 89:
                m.SpawnEnemy(4, 445, 16900, 7, 2);
                m.SpawnEnemy(7, 445, 16900, 10, 2);
                break;
            case 90:
                m.SpawnEnemy(5, 450, 17000, 7, 3);
                m.SpawnEnemy(8, 450, 17000, 10, 3);
                m.SpawnEnemy(3, 450, 17000, 13, 3);
                break;
            //LEVEL10----------91-100----------
            case 91:
                // Waves 91 to 99 mix first-argument values 0 to 3 with 9 and 10, and the third
                // value rises by 300 per wave up to wave 98.
                m.SpawnEnemy(0, 455, 17300, 7, 2);
                m.SpawnEnemy(9, 455, 17300, 10, 2);
                break;
            case 92:
                m.SpawnEnemy(2, 460, 17600, 7, 2);
                m.SpawnEnemy(3, 460, 17600, 10, 2);
                break;
            case 93:
                m.SpawnEnemy(10, 465, 17900, 7, 3);
                m.SpawnEnemy(0, 465, 17900, 10, 3);
                m.SpawnEnemy(9, 465, 17900, 13, 3);
                break;
            case 94:
                m.SpawnEnemy(1, 470, 18200, 7, 2);
                m.SpawnEnemy(10, 470, 18200, 10, 2);
                break;
            case 95:
                m.SpawnEnemy(2, 475, 18500, 7, 2);
                m.SpawnEnemy(10, 475, 18500, 10, 2);
                break;
            case 96:
                m.SpawnEnemy(0, 480, 18800, 7, 3);
                m.SpawnEnemy(9, 480, 18800, 10, 3);
                m.SpawnEnemy(1, 480, 18800, 13, 3);
                break;
            case 97:
                m.SpawnEnemy(2, 485, 19100, 7, 2);
                m.SpawnEnemy(10, 485, 19100, 10, 2);
                break;
            case 98:
                m.SpawnEnemy(0, 490, 19400, 7, 3);
                m.SpawnEnemy(1, 490, 19400, 10, 3);
                m.SpawnEnemy(9, 490, 19400, 13, 3);
                break;
            case 99:
                // Wave 99 is the only case with five calls, so its fifth argument is 5 and its
                // fourth values run from 7 to 19. Its second and third values, 500 and 20000, are
                // the largest in the table.
                m.SpawnEnemy(2, 500, 20000, 7, 5);
                m.SpawnEnemy(10, 500, 20000, 10, 5);
                m.SpawnEnemy(0, 500, 20000, 13, 5);
                m.SpawnEnemy(1, 500, 20000, 16, 5);
                m.SpawnEnemy(9, 500, 20000, 19, 5);
                break;
            case 100:
                // Wave 100 spawns nothing and only calls GameFinished. Later trigger entries still
                // call NextWave and play the sound, but they reach a case here only if currentWave
                // reads 1 to 100.
                m.GameFinished();
                break;
        }
    }
}
