/*
 * Drives a repeating spike-style movement: Start picks a distance scale from the stored
 * "NajwyzszyPoziom" value, then a coroutine slides the object in steps of 0.07 s along its own
 * right axis, from 0.4 back to the anchor and out to 0.5 scaled units. The collider is off while
 * the object is retracting or resting on the anchor, and on only during the 2 s it stays fully
 * out. FixedUpdate keeps z fixed the whole time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Kolce : MonoBehaviour
{


    #region Public Variables
    /// <summary>
    /// Anchor the coroutine measures every offset from; it is read at each step, so it must be
    /// assigned before Start runs.
    /// </summary>
    public Transform rodzic;
    #endregion


    #region Private Variables   
     float speed;
     /// <summary>
     /// Scale applied to every offset, set once in Start and not updated later.
     /// </summary>
     float dzielnik;

    #endregion


    // Use this for initialization
    public virtual void Start()
    {

        // The bands are checked in order and each sets the scale from the stored level; a missing
        // key reads as 0, giving 0.72 * 4 = 2.88. For example, level 10 gives 0.72 * (4 - 2) =
        // 1.44 and level 20 gives 0.56 * (8 - 4) = 2.24.
        if (PlayerPrefs.GetInt("NajwyzszyPoziom") <= 16)
            dzielnik = 0.72f * (4 - PlayerPrefs.GetInt("NajwyzszyPoziom") * 0.2f);

        if (PlayerPrefs.GetInt("NajwyzszyPoziom") > 16 && PlayerPrefs.GetInt("NajwyzszyPoziom") <= 34)
            dzielnik = 0.56f * (8 - PlayerPrefs.GetInt("NajwyzszyPoziom") * 0.2f);

        if (PlayerPrefs.GetInt("NajwyzszyPoziom") > 34 && PlayerPrefs.GetInt("NajwyzszyPoziom") <= 46)
            dzielnik = 0.44f * (12 - PlayerPrefs.GetInt("NajwyzszyPoziom") * 0.2f);

        if (PlayerPrefs.GetInt("NajwyzszyPoziom") > 46)
            dzielnik = 0.34f * (12 - PlayerPrefs.GetInt("NajwyzszyPoziom") * 0.2f);




        StartCoroutine(Poruszanie());
    }

    /// <summary>
    /// Runs every physics step, so z stays at 0.2 whatever the coroutine writes.
    /// </summary>
    public virtual void FixedUpdate()
    {

        transform.position = new Vector3(transform.position.x, transform.position.y, 0.2f);
    }

    public virtual IEnumerator Poruszanie()
    {
        while (true)
        {


            // The collider is disabled at the start of each cycle, so it is off during the
            // retraction and the 2 s rest.
            GetComponent<Collider>().enabled = false;
            // x and y are written in two separate assignments; the second one reads back the x
            // just set, so both offsets survive and z is kept.
            transform.position = new Vector3(rodzic.position.x + transform.right.x * 0.4f * dzielnik, transform.position.y, transform.position.z);
            transform.position = new Vector3(transform.position.x, rodzic.position.y + transform.right.y * 0.4f * dzielnik, transform.position.z);

            yield return new WaitForSeconds(0.07f);
            transform.position = new Vector3(rodzic.position.x + transform.right.x * 0.3f * dzielnik, transform.position.y, transform.position.z);
            transform.position = new Vector3(transform.position.x, rodzic.position.y + transform.right.y * 0.3f * dzielnik, transform.position.z);

            yield return new WaitForSeconds(0.07f);
            transform.position = new Vector3(rodzic.position.x + transform.right.x * 0.2f * dzielnik, transform.position.y, transform.position.z);
            transform.position = new Vector3(transform.position.x, rodzic.position.y + transform.right.y * 0.2f * dzielnik, transform.position.z);

            yield return new WaitForSeconds(0.07f);
            transform.position = new Vector3(rodzic.position.x + transform.right.x * 0.1f * dzielnik, transform.position.y, transform.position.z);
            transform.position = new Vector3(transform.position.x, rodzic.position.y + transform.right.y * 0.1f * dzielnik, transform.position.z);

            yield return new WaitForSeconds(0.07f);
            // A zero offset puts the object exactly on the anchor, and it stays there for the
            // following 2 s.
            transform.position = new Vector3(rodzic.position.x + transform.right.x * 0.0f * dzielnik, transform.position.y, transform.position.z);
            transform.position = new Vector3(transform.position.x, rodzic.position.y + transform.right.y * 0.0f * dzielnik, transform.position.z);

            yield return new WaitForSeconds(2);
            transform.position = new Vector3(rodzic.position.x + transform.right.x * 0.1f * dzielnik, transform.position.y, transform.position.z);
            transform.position = new Vector3(transform.position.x, rodzic.position.y + transform.right.y * 0.1f * dzielnik, transform.position.z);

            yield return new WaitForSeconds(0.07f);
            transform.position = new Vector3(rodzic.position.x + transform.right.x * 0.2f * dzielnik, transform.position.y, transform.position.z);
            transform.position = new Vector3(transform.position.x, rodzic.position.y + transform.right.y * 0.2f * dzielnik, transform.position.z);

            yield return new WaitForSeconds(0.07f);
            transform.position = new Vector3(rodzic.position.x + transform.right.x * 0.3f * dzielnik, transform.position.y, transform.position.z);
            transform.position = new Vector3(transform.position.x, rodzic.position.y + transform.right.y * 0.3f * dzielnik, transform.position.z);

            yield return new WaitForSeconds(0.07f);
            transform.position = new Vector3(rodzic.position.x + transform.right.x * 0.4f * dzielnik, transform.position.y, transform.position.z);
            transform.position = new Vector3(transform.position.x, rodzic.position.y + transform.right.y * 0.4f * dzielnik, transform.position.z);

            yield return new WaitForSeconds(0.07f);
            // Full extension is 0.5 * dzielnik, for example 0.72 units along the right axis when
            // dzielnik is 1.44.
            transform.position = new Vector3(rodzic.position.x + transform.right.x * 0.5f * dzielnik, transform.position.y, transform.position.z);
            transform.position = new Vector3(transform.position.x, rodzic.position.y + transform.right.y * 0.5f * dzielnik, transform.position.z);

            // The collider is enabled only here, for the 2 s wait; the next loop pass disables it
            // again immediately.
            GetComponent<Collider>().enabled = true;

            yield return new WaitForSeconds(2);






        }

    }



}
