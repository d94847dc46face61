/*
 * Pulses the sprite's red channel down to 0 and back up to 1 in steps of 0.003 per frame. Green,
 * blue and alpha stay at 1.
 */
using UnityEngine;

public class men : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private float rr = 1;
    private bool yanseKG;
    // Start is called before the first frame update
    void Start()
    {
        //获取颜色组件
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Integer 1 to 499 divided by 100 starts red between 0.01 and 4.99, so the first fall may
        // begin above full red.
        rr = Random.Range(1, 500) / 100f;
    }
    private void ColorJB()
    {
        if (rr >= 0 && yanseKG == false)
        {
            // Steps are per frame, so speed depends on frame rate: about 334 frames from 1 to 0.
            rr -= 0.003f;
            spriteRenderer.color = new Color(rr, 1, 1, 1);
            if (rr <= 0)
            {
                yanseKG = true;
            }
        }
        if (rr <= 1 && yanseKG == true)
        {
            rr += 0.003f;
            spriteRenderer.color = new Color(rr, 1, 1, 1);
            if (rr >= 1)
            {
                yanseKG = false;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        ColorJB();
    }
}
