/*
 * Drives Register through its button messages against a live BillingService on loopback. It checks
 * what reached the service, which panels are active, the SJ2ReferenceCode pref and the level name.
 * xUnit builds a new instance for each test, so every test gets its own service and screen, and
 * Dispose closes that service.
 */
using System;
using UnityEngine;
using Xunit;

// The registration screen as the example builds it, against the billing stand-in.
public class RegisterTests : Scene, IDisposable
{
    readonly BillingService billing = new BillingService();
    readonly Register register;

    public RegisterTests()
    {
        register = Program.BuildRegisterScreen(billing.Url);
        Host.Run(Host.Step);
    }

    public void Dispose()
    {
        billing.Dispose();
    }

    /// <summary>
    /// Both texts are set before the message, so each press sends exactly the number and code
    /// given, with the code empty by default. Five frames suffice for the request coroutine because
    /// Host waits for a pending WWW when resuming it.
    /// </summary>
    void Press(string button, string phoneNumber, string code = "")
    {
        register.PhoneNumberUI.text = phoneNumber;
        register.ActivationCodeUI.text = code;
        register.gameObject.SendMessage(button);
        Host.Run(0.1f);
    }

    [Fact]
    public void SubscribeAsksForAnElevenDigitNumberThenForTheCode()
    {
        Press("Subscribe", "");
        var askForNumber = register.MpPlaceholder.text;
        // A ten-digit number is turned away before any request: the placeholder changes, the field
        // is emptied and LastPath stays null.
        Press("Subscribe", "0912123456");
        Assert.NotEqual("", askForNumber);
        Assert.NotEqual(askForNumber, register.MpPlaceholder.text);
        Assert.Equal("", register.PhoneNumberUI.text);
        Assert.Null(billing.LastPath);

        Press("Subscribe", "09121234567");
        Assert.Equal("/api/v2/subscription/subscribe", billing.LastPath);
        Assert.Equal("09121234567", billing.LastFields["user_number"]);
        Assert.Equal("100", billing.LastFields["service_code"]);
        Assert.Equal("DAILY100", billing.LastFields["product_code"]);
        Assert.True(register.Register2.activeSelf && register.OKConfirm.activeSelf);
        Assert.False(register.Register1.activeSelf || register.OKReferenceGet.activeSelf);
    }

    [Fact]
    public void ConfirmWithoutACodeFocusesItAndUnpaidShowsTheError()
    {
        Press("Subscribe", "09121234567");
        Press("Confirm", "09121234567");
        Assert.True(register.AcPlaceholder.activeSelf);
        Assert.True(register.inputField.isFocused);

        // While Paid is false the service answers unpaid, so Register3 shows and no reference code
        // is stored.
        Press("Confirm", "09121234567", "1234");
        Assert.True(register.Register3.activeSelf);
        Assert.False(PlayerPrefs.HasKey("SJ2ReferenceCode"));
        Assert.Equal("Empty", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("Subscribe", "Confirm")]
    [InlineData("IHaveCode", "ReferenceGet")]
    public void PaidStoresTheReferenceCodeAndOpensTheMainPage(string first, string then)
    {
        billing.Paid = true;
        Press(first, "09121234567");
        Press(then, "09121234567", "1234");

        Assert.Equal("09121234567", billing.LastFields["user_number"]);
        // The service builds the reference as user_number, a dash and pin. This value therefore
        // shows that the code went out as pin and was stored unchanged.
        Assert.Equal("09121234567-1234", PlayerPrefs.GetString("SJ2ReferenceCode"));
        Assert.Equal("1- MainPage", Application.loadedLevelName);
    }

    [Fact]
    public void AStoredReferenceCodeOpensTheGate()
    {
        billing.Paid = true;
        Press("Subscribe", "09121234567");
        Press("Confirm", "09121234567", "1234");
        // LoadLevel destroys every root object not kept, including the first screen. With the code
        // stored, a rebuilt screen goes straight to the main page on its first frame.
        Application.LoadLevel("Empty");
        Program.BuildRegisterScreen(billing.Url);
        Host.Run(Host.Step);
        Assert.Equal("1- MainPage", Application.loadedLevelName);

        Application.LoadLevel("Empty");
        var start = Hidden("Start").AddComponent<LoadLevel>();
        start.LevelName = "2- Register";
        Add<LicenseChecking>("License").loadLevel = start;
        Host.Run(Host.Step);
        // Start was built inactive, so its LoadLevel gets Awake, OnEnable and Start only on the
        // next frame, after one frame has run for License. The main page is expected rather than
        // LevelName.
        start.gameObject.SetActive(true);
        Host.Run(Host.Step);
        Assert.Equal("1- MainPage", Application.loadedLevelName);
    }
}
