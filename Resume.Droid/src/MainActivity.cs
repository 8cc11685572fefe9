using Android.App;
using Android.OS;
using Android.Widget;
using IdentityModel.Client;
using Newtonsoft.Json;
using Resume.Core;
using Resume.Core.Models.Dto;
using Resume.Droid.Data;
using Resume.Droid.ListViewAdapters;
using Resume.Droid.Models.Entity;
using Resume.Droid.Repos;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Resume.Droid
{
    /// <summary>
    /// The app's start: logs in, stores the credentials and the token, and lists the items.
    /// </summary>
    [Activity(Label = "Resume", MainLauncher = true)]
    public class MainActivity : Activity
    {
        private readonly HttpClient httpClient = new HttpClient();
        private RepoLoginCredentials repoLoginCredentials;
        private RepoToken repoToken;
        private EditText txtEmail;
        private EditText txtPassword;
        private ListView lstItems;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);

            //One database context for the activity, shared by its repositories
            var db = new ApplicationDbContext();
            repoLoginCredentials = new RepoLoginCredentials(db);
            repoToken = new RepoToken(db);

            txtEmail = FindViewById<EditText>(Resource.Id.txtEmail);
            txtPassword = FindViewById<EditText>(Resource.Id.txtPassword);
            lstItems = FindViewById<ListView>(Resource.Id.lstItems);
            FindViewById<Button>(Resource.Id.btnLogin).Click += BtnLogin_Click;

            //The stored credentials fill the fields
            var loginCredentials = repoLoginCredentials.GetFirstOrDefault();
            if (loginCredentials != null)
            {
                txtEmail.Text = loginCredentials.Email;
                txtPassword.Text = loginCredentials.Password;
            }

            //A stored token loads the items at once
            var token = repoToken.GetFirstOrDefault();
            if (token != null)
                LoadItems(token.AccessToken);
        }

        /// <summary>
        /// Saves the typed credentials, requests a token with them, saves it and loads the items.
        /// </summary>
        private async void BtnLogin_Click(object sender, EventArgs e)
        {
            await repoLoginCredentials.AddOrUpdateAsync(new LoginCredentials(txtEmail.Text, txtPassword.Text));

            var tokenResponse = await httpClient.RequestPasswordTokenAsync(new PasswordTokenRequest
            {
                Address = IdentityVariables.UrlAuthorityMobile + "/connect/token",
                ClientId = IdentityVariables.ClientDroidId,
                Scope = IdentityVariables.ApiName,
                UserName = txtEmail.Text,
                Password = txtPassword.Text
            });
            if (tokenResponse.IsError)
            {
                Toast.MakeText(this, tokenResponse.Error, ToastLength.Long).Show();
                return;
            }

            var token = new Token(tokenResponse);
            await repoToken.AddOrUpdateAsync(token);
            LoadItems(token.AccessToken);
        }

        /// <summary>
        /// Gets the items from the Resume API with the access token and shows them in the list.
        /// </summary>
        private async void LoadItems(string accessToken)
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, IdentityVariables.UrlApiBaseMobile + "/api/Items");
                request.SetBearerToken(accessToken);
                var response = await httpClient.SendAsync(request);
                if (!response.IsSuccessStatusCode)
                {
                    Toast.MakeText(this, "Items: " + response.ReasonPhrase, ToastLength.Long).Show();
                    return;
                }

                var items = JsonConvert.DeserializeObject<List<ItemDto>>(await response.Content.ReadAsStringAsync());
                lstItems.Adapter = new ItemDtoAdapter(this, items);
            }
            catch (HttpRequestException ex)
            {
                Toast.MakeText(this, "Items: " + ex.Message, ToastLength.Long).Show();
            }
        }
    }
}
