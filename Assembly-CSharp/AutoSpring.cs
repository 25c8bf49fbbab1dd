/*
 * Loops a pulse on a UISprite. diffusion grows by elapsed seconds from 1 to 1.5, scaling the
 * object from 150 to 225 and fading alpha from 1 to 0, then it snaps back to scale 150 and alpha
 * 1.
 */
using UnityEngine;

public class AutoSpring : MonoBehaviour {

    public float diffusion = 1;

    // Update is called once per frame
    void Update () {
        UISprite sprite = gameObject.transform.GetComponent<UISprite>();
        if (transform != null)
        {
            if (diffusion > 1.5f)
            {
                transform.localScale = new Vector3(150, 150, 1);
                sprite.alpha = 1f;
                diffusion = 1;
            }
            else
            {
                // Example: at diffusion 1.25 the scale is 187.5 and alpha is (1.5 - 1.25) / 0.5 =
                // 0.5.
                diffusion += Time.deltaTime;
                transform.localScale = new Vector3(150 * diffusion, 150 * diffusion, 1);
                sprite = gameObject.transform.GetComponent<UISprite>();
                if (sprite != null)
                    sprite.alpha = ((1.5f - diffusion) / 0.5f);


            }
        }
    }



}
