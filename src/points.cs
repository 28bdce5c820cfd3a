/*
 * Holds a point object and four mission strings set in the Inspector.
 */
using UnityEngine;

using System.Xml.XPath;

    public class points : MonoBehaviour
    {
        public GameObject point_obj;
        public string mission, mission_name, mission_desc, mission_hint;
    }
