/*
 * Checks that signing in as each user in the users file, then asking for the main menu, returns
 * exactly the groups and items that user's permission numbers allow. The expected menu is built
 * here from the menu JSON, apart from the site. Each user gets a fresh client, so one user's
 * session cookie never carries over to the next. Asking without any sign-in must give an empty
 * array.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Now.Tests
{
    /// <summary>
    /// Sign-in over HTTP on the site started by scripts/start.sh: the warehouse stand-in's permissions
    /// decide the main menu.
    /// </summary>
    public class SignInTests
    {
        /// <summary>
        /// Five levels up from the test binary folder is taken as the repository root, so this
        /// depends on the build output depth.
        /// </summary>
        private static readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../..");

        [Fact]
        public void MainMenuShowsWhatEachUsersPermissionsAllow()
        {
            var menu = JArray.Parse(File.ReadAllText(Path.Combine(Root, "src/Web/App_Data/MainMenu.json")));
            // Each line is split on spaces, tabs or commas. Blank lines give empty arrays and are
            // dropped, as are lines whose first token starts with '#'. For example "u1 3,7" gives
            // user "u1" with permissions 3 and 7.
            var users = File.ReadAllLines(Path.Combine(Root, "stubs/WarehouseService/App_Data/Users.txt"))
                .Select(line => line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(parts => parts.Length > 0 && !parts[0].StartsWith("#"));
            foreach (var user in users)
            {
                // A non-numeric permission token makes int.Parse throw, which fails the test.
                var permissions = user.Skip(1).Select(int.Parse).ToArray();
                // Hidden groups are dropped first. Items are then kept only if not hidden and
                // their Permission is listed, with just Label and Link kept. Groups left with no
                // items are removed last.
                var expected = new JArray(menu
                    .Where(group => !(bool)group["Hidden"])
                    .Select(group => new JObject
                        {
                            ["Title"] = group["Title"],
                            ["Items"] = new JArray(group["Items"]
                                .Where(item => !(bool)item["Hidden"] && permissions.Contains((int)item["Permission"]))
                                .Select(item => new JObject { ["Label"] = item["Label"], ["Link"] = item["Link"] }))
                        })
                    .Where(group => group["Items"].Any()));
                var site = new SiteClient();
                // The sign-in answer is ignored and only its cookie matters; GetJson still throws
                // unless the status is 200.
                site.GetJson("api/account/signin?user=" + Uri.EscapeDataString(user[0]));
                // JTokenEqualityComparer compares deeply, so group and item order must match too.
                Assert.Equal(expected, site.GetJson("api/menu/main"), new JTokenEqualityComparer());
            }
        }

        [Fact]
        public void MainMenuIsEmptyWithoutSignIn()
        {
            Assert.Equal(new JArray(), new SiteClient().GetJson("api/menu/main"), new JTokenEqualityComparer());
        }
    }
}
