/*
 * When a collider whose name starts with "Robo" enters, the pickup adds its four material amounts
 * to the shared Data counters, plays a one-shot success sound and refills what its flags select.
 * Batterie sets the robot's battery to its maximum, and each ammo flag refills every equipped
 * weapon of the matching type to MaxMunition. Several flags can be set on one pickup, and each is
 * applied on its own.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{
    public bool MunitionKlein;
    public bool MunitionGross;
    public bool MunitionRaketen;
    public bool Batterie;
    public int Material1;
    public int Material2;
    public int Material3;
    public int Material4;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.name.StartsWith("Robo"))
        {
            Data.Titan += Material1;
            Data.Thorium += Material2;
            Data.Kristalien += Material3;
            Data.Tauram += Material4;
            // Unity defers Destroy to the end of the frame, so the sound, battery and ammo steps
            // below still run after this call.
            Destroy(gameObject);
            GameObject Sound = (GameObject)Instantiate(Resources.Load("Sound/Success"), gameObject.transform.position, gameObject.transform.rotation);
            Sound.GetComponent<AudioSource>().Play();
            // The sound object lives one second longer than its clip.
            Destroy(Sound, Sound.GetComponent<AudioSource>().clip.length + 1);
            if(Batterie)
            {
                Data.GetRoboter().batterie.SetEnergie(Data.GetRoboter().batterie.MaxEnergie);
            }
            if(MunitionKlein)
            {
                // Only slots whose weapon type matches exactly are refilled, so GrossWaffe and
                // Rakete weapons are untouched by this flag.
                for(int i = 0; i < Data.GetRoboter().WaffenSlots.Count; i++)
                {
                    Waffe w = Data.GetRoboter().WaffenSlots[i].waffe;
                    if (w.Typ == WaffenTyp.KleinWaffe)
                    {
                        w.Munition = w.MaxMunition;
                    }
                }
            }
            if (MunitionGross)
            {
                for (int i = 0; i < Data.GetRoboter().WaffenSlots.Count; i++)
                {
                    Waffe w = Data.GetRoboter().WaffenSlots[i].waffe;
                    if (w.Typ == WaffenTyp.GrossWaffe)
                    {
                        w.Munition = w.MaxMunition;
                    }
                }
            }
            if (MunitionRaketen)
            {
                for (int i = 0; i < Data.GetRoboter().WaffenSlots.Count; i++)
                {
                    Waffe w = Data.GetRoboter().WaffenSlots[i].waffe;
                    if (w.Typ == WaffenTyp.Rakete)
                    {
                        w.Munition = w.MaxMunition;
                    }
                }
            }
        }
    }
}
