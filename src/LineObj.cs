/*
 * Bundles the physics bodies and renderers of five objects plus one detector body into a single
 * value that other code reads back through paired getters. No field is changed after construction,
 * so each getter returns whatever the constructor found.
 */
using UnityEngine;

/// <summary>
/// Derives from UnityEngine.Object yet is built with new, holding plain references rather than
/// acting as a scene component.
/// </summary>
public class LineObj : Object {


    Rigidbody rb1;
    Rigidbody rb2;
    Rigidbody rb3;
    Rigidbody rb4;
    Rigidbody rb5;
    Rigidbody detecteurRb;

    Renderer rd1;
    Renderer rd2;
    Renderer rd3;
    Renderer rd4;
    Renderer rd5;

    /// <summary>
    /// Parameter order fixes the slots: c1 feeds getRb1 and getRd1, through c5 feeding getRb5 and
    /// getRd5. Only a Rigidbody is read from the detector, and any missing component leaves its
    /// slot null.
    /// </summary>
    public LineObj(GameObject c1, GameObject c2, GameObject c3, GameObject c4, GameObject c5, GameObject detecteur)
    {
        rb1 = c1.GetComponent<Rigidbody>();
        rd1 = c1.GetComponent<Renderer>();
        rb2 = c2.GetComponent<Rigidbody>();
        rd2 = c2.GetComponent<Renderer>();
        rb3 = c3.GetComponent<Rigidbody>();
        rd3 = c3.GetComponent<Renderer>();
        rb4 = c4.GetComponent<Rigidbody>();
        rd4 = c4.GetComponent<Renderer>();
        rb5 = c5.GetComponent<Rigidbody>();
        rd5 = c5.GetComponent<Renderer>();
        detecteurRb = detecteur.GetComponent<Rigidbody>();
    }

    public Rigidbody getRb1()
    {
        return rb1;
    }

    public Renderer getRd1()
    {
        return rd1;
    }

    public Rigidbody getRb2()
    {
        return rb2;
    }

    public Renderer getRd2()
    {
        return rd2;
    }

    public Rigidbody getRb3()
    {
        return rb3;
    }   
    
    public Renderer getRd3()
    {
        return rd3;
    }

    public Rigidbody getRb4()
    {
        return rb4;
    }

    public Renderer getRd4()
    {
        return rd4;
    }

    public Rigidbody getRb5()
    {
        return rb5;
    }   
    
    public Renderer getRd5()
    {
        return rd5;
    }

    /// <summary>
    /// The detector's renderer is never kept, so this is its only accessor.
    /// </summary>
    public Rigidbody getDetecteurRb()
    {
        return detecteurRb;
    }
}
