// The engine host's part for the first screen: it builds the registration screen, starts the billing
// stand-in on 127.0.0.1, puts the phone number and the code in, and presses the buttons as the player does.
// Usage: dotnet run --project example -- PHONE CODE [--have-code]
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// With fewer than two arguments it prints the usage and returns 2 before any billing service is
/// started.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("usage: PHONE CODE [--have-code]");
            return 2;
        }
        // The using block disposes the billing service after both presses. That closes the
        // listener on the loopback port its constructor picked.
        using (var billing = new BillingService())
        {
            var register = BuildRegisterScreen(billing.Url);
            // One frame lets Host give the new Register its Awake, OnEnable and Start before the
            // texts are filled and the buttons pressed.
            Host.Run(Host.Step);
            register.PhoneNumberUI.text = args[0];
            register.ActivationCodeUI.text = args[1];
            // The flag counts only as the third argument; anything else there takes the Subscribe
            // then Confirm path.
            bool haveCode = args.Length > 2 && args[2] == "--have-code";
            Press(register, haveCode ? "IHaveCode" : "Subscribe");
            Press(register, haveCode ? "ReferenceGet" : "Confirm");
        }
        return 0;
    }

    /// <summary>
    /// Each endpoint URL is the billing base, which ends in a slash, followed by the API path.
    /// Among the panels, only Register1 starts active.
    /// </summary>
    public static Register BuildRegisterScreen(string billingUrl)
    {
        var register = new GameObject("Register").AddComponent<Register>();
        register.ServiceURL = billingUrl + "api/v2/subscription/subscribe";
        register.ConfirmURL = billingUrl + "api/v2/subscription/subscribe/confirm";
        register.ReferenceGetURL = billingUrl + "api/v2/authentication/reference_code";
        register.Register1 = new GameObject("Register1");
        register.Register2 = Hidden("Register2");
        register.Register3 = Hidden("Register3");
        register.OKConfirm = Hidden("OKConfirm");
        register.OKReferenceGet = Hidden("OKReferenceGet");
        register.AcPlaceholder = Hidden("AcPlaceholder");
        register.PhoneNumberUI = new GameObject("PhoneNumberUI").AddComponent<Text>();
        register.ActivationCodeUI = new GameObject("ActivationCodeUI").AddComponent<Text>();
        register.MpPlaceholder = new GameObject("MpPlaceholder").AddComponent<Text>();
        register.inputField = new GameObject("inputField").AddComponent<InputField>();
        return register;
    }

    /// <summary>
    /// Returns a root object that is already inactive, so Host gives its behaviours no Awake until
    /// it is activated.
    /// </summary>
    public static GameObject Hidden(string name)
    {
        var panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    /// <summary>
    /// Sends the button's message to each MonoBehaviour on the Register object. It then runs 0.1 s,
    /// five frames, so a coroutine waiting on a request can resume, and prints what the screen
    /// shows.
    /// </summary>
    static void Press(Register register, string button)
    {
        Console.WriteLine("Press " + button);
        register.gameObject.SendMessage(button);
        Host.Run(0.1f);
        Console.WriteLine("MpPlaceholder: " + register.MpPlaceholder.text);
        // The bool conversion skips a panel that is null or destroyed.
        foreach (var panel in new[] { register.Register1, register.Register2, register.Register3, register.OKConfirm, register.OKReferenceGet, register.AcPlaceholder })
            if (panel && panel.activeSelf)
                Console.WriteLine("Shows " + panel.name);
    }
}
