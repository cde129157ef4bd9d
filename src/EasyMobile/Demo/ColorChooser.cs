/*
 * Turns a button press into the static colorSelected event carrying the attached Image's color, so
 * any listener learns which swatch was clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace EasyMobile.Demo
{
    [RequireComponent(typeof(Image))]
    [RequireComponent(typeof(Button))]

    public class ColorChooser : MonoBehaviour
    {
        /// <summary>
        /// The empty default delegate lets SelectColor raise the event with no subscribers.
        /// </summary>
        public static event Action<Color> colorSelected = delegate { };

        private Image imgComp;
        private Button btnComp;

        // Use this for initialization
        void Start()
        {

            imgComp = GetComponent<Image>();
            btnComp = GetComponent<Button>();

            btnComp.onClick.AddListener(SelectColor);
        }

        public void SelectColor()
        {
            colorSelected(imgComp.color);
        }
    }
}
