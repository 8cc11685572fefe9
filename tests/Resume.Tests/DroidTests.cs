using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Android.Widget;
using IdentityModel.Client;
using Resume.Core.Models.Dto;
using Resume.Droid;
using Resume.Droid.Data;
using Resume.Droid.ListViewAdapters;
using Resume.Droid.Models.Entity;
using Resume.Droid.Repos;
using Xunit;

// The app keeps resume.db in the personal folder (under $HOME), which each test makes in a fresh $HOME.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Resume.Tests
{
    public class DroidTests : IDisposable
    {
        private readonly string home = Path.Combine(Path.GetTempPath(), "resume-tests-" + Guid.NewGuid());

        public DroidTests()
        {
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
        }

        public void Dispose()
        {
            Directory.Delete(home, true);
        }

        [Fact]
        public async Task RepoLoginCredentialsAddsThenUpdatesTheOneRow()
        {
            using (var db = new ApplicationDbContext())
            {
                var repo = new RepoLoginCredentials(db);
                Assert.Equal((true, false), await repo.AddOrUpdateAsync(new LoginCredentials("jane@mail.example", "one")));
                Assert.Equal((true, false), await repo.AddOrUpdateAsync(new LoginCredentials("jane@mail.example", "two")));
            }
            using (var db = new ApplicationDbContext())
            {
                Assert.Equal("two", Assert.Single(db.LoginCredentials).Password);
                var pending = await new RepoLoginCredentials(db).AddOrUpdateAsync(new LoginCredentials("jane@mail.example", "three"), saveChanges: false);
                Assert.Equal((true, true), pending);
            }
            using (var db = new ApplicationDbContext())
                Assert.Equal("two", new RepoLoginCredentials(db).GetFirstOrDefault().Password);
        }

        [Fact]
        public async Task RepoTokenReplacesTheStoredToken()
        {
            using (var db = new ApplicationDbContext())
            {
                var repo = new RepoToken(db);
                Assert.Equal((true, false), await repo.AddOrUpdateAsync(await TokenFromServer("first")));
                Assert.Equal((true, false), await repo.AddOrUpdateAsync(await TokenFromServer("second")));
            }
            using (var db = new ApplicationDbContext())
            {
                var token = Assert.Single(db.Token);
                Assert.Equal(("second", "refresh-second", 3600), (token.AccessToken, token.RefreshToken, token.ExpiresIn));
                Assert.Contains("\"access_token\":\"second\"", token.Raw);
            }
        }

        private static async Task<Token> TokenFromServer(string accessToken)
        {
            var json = $"{{\"access_token\":\"{accessToken}\",\"token_type\":\"Bearer\",\"expires_in\":3600,\"refresh_token\":\"refresh-{accessToken}\"}}";
            var response = new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
            return new Token(await ProtocolResponse.FromHttpResponseAsync<TokenResponse>(response));
        }

        [Fact]
        public void ItemDtoAdapterShowsEachItemAsARow()
        {
            var items = new List<ItemDto> { new ItemDto { Id = 4, Name = "Coffee", Price = 2.5m }, new ItemDto { Id = 9, Name = "Tea", Price = 1.5m } };
            var adapter = new ItemDtoAdapter(new TestContext(), items);

            Assert.Equal(2, adapter.Count);
            Assert.Equal(9, adapter.GetItemId(1));
            var row = adapter.GetView(0, null, null);
            Assert.Equal("Coffee - $2.50", row.FindViewById<TextView>(Resource.Id.lblDisplay).Text);
            Assert.Same(row, adapter.GetView(1, row, null));
            Assert.Equal("Tea - $1.50", row.FindViewById<TextView>(Resource.Id.lblDisplay).Text);
        }

        private class TestContext : Context
        {
        }
    }
}
