/*
 * Builds the menu data the web pages ask for: left-hand menus chosen by view name, and a main menu
 * filtered by the signed-in user's permissions. A single shared instance is created on first use
 * of Instance, which reads the main-menu group settings once from MainMenu.json under App_Data and
 * keeps them for the life of the process. GetMainMenu combines those stored settings with the
 * permission ids read from the forms-authentication cookie of the current request. GetLeftMenu
 * either hands off to the measure workflows or builds fixed lists of period nodes.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using DraririxKernel.Date;
using DraririxKernel.Extensions;
using DraririxKernel.Web;
using Newtonsoft.Json;
using Now.Entities;
using Now.Entities.Measure;
using Now.Repositories.CSV;

#endregion

namespace Now.Business.WorkFlows
{
    public class ApiWorkflow
    {
        /// <summary>
        /// Lazy&lt;T&gt; with a factory runs GetInstance at most once and shares the result across
        /// threads; if the factory throws, that exception is cached and rethrown on every later
        /// access.
        /// </summary>
        private static readonly Lazy<ApiWorkflow> _instance = new Lazy<ApiWorkflow>(GetInstance);
        private readonly MainMenuGroupSettings[] _mainMenuGroupSettings;

        private ApiWorkflow(MainMenuGroupSettings[] mainMenuGroupSettings)
        {
            _mainMenuGroupSettings = mainMenuGroupSettings;
        }

        public static ApiWorkflow Instance => _instance.Value;

        private static ApiWorkflow GetInstance()
        {
            // The path is resolved through HttpContext.Current, so the first read of Instance must
            // happen while a request is being handled; outside one, HttpContext.Current is null
            // and creation fails.
            var mainMenuFileJson =
                System.IO.Path.Combine(System.Web.HttpContext.Current.Server.MapPath("~/App_Data"),
                                       "MainMenu.json");

            // A missing file leaves an empty settings array, and GetMainMenu then returns an empty
            // list for every user.
            var settings = new MainMenuGroupSettings[0];
            if (System.IO.File.Exists(mainMenuFileJson))
                settings = JsonConvert.DeserializeObject<MainMenuGroupSettings[]>(System.IO.File.ReadAllText(mainMenuFileJson));

            return new ApiWorkflow(settings);
        }

        public object GetLeftMenu(string viewName)
        {
            // Lower-casing makes the match case-insensitive, so "Revenue/Weeks" hits the
            // revenue/weeks case; a null viewName throws here.
            viewName = viewName.ToLower();
            switch (viewName)
            {
                case "measure/flash":
                    return MeasureWorkflow.Instance.GetFlashMenu();
                case "measure/summary":
                    return MeasureWorkflow.Instance.GetSummaryMenu();
                case "measure/summarycommon":
                    return MeasureServiceWorkflow.Instance.GetSummaryMenu();
                case "revenue/weeks":
                    // Each site becomes a node of its name and code, and an "All" node with the
                    // value "/" is put first.
                    var sites = CsvSitesLookup.Instance.GetSites(true).Select(site => new MeasureTreeNode(site.Name, site.Code)).ToList();
                    sites.Insert(0, new MeasureTreeNode("All", "/"));
                    return sites;
                case "revenue/overview":
                    // Spaces in multi-word display names become SpecialSymbols.NBSP so a label's
                    // words stay together when rendered; the Day and Week labels are left as they
                    // are.
                    return new List<MeasureTreeNode>
                        {
                            new MeasureTreeNode(PeriodTypes.Day.GetDisplayName(), PeriodTypes.Day.ToString()),
                            new MeasureTreeNode(PeriodTypes.BiWeek.GetDisplayName().Replace(" ", SpecialSymbols.NBSP),
                                                PeriodTypes.BiWeek.ToString())
                        };
                case "revenue/now":
                    return new List<MeasureTreeNode>
                        {
                            new MeasureTreeNode(PeriodTypes.Week.GetDisplayName(), PeriodTypes.Week.ToString()),
                            new MeasureTreeNode(PeriodTypes.BiWeek.GetDisplayName().Replace(" ", SpecialSymbols.NBSP),
                                                PeriodTypes.BiWeek.ToString()),
                            new MeasureTreeNode(PeriodTypes.Month.GetDisplayName().Replace(" ", SpecialSymbols.NBSP),
                                                PeriodTypes.Month.ToString())
                        };
                case "revenue/historical":
                    // The first node, "Now", carries an empty value, while every other node
                    // carries its PeriodTypes name.
                    return new List<MeasureTreeNode>
                        {
                            new MeasureTreeNode("Now", ""),
                            new MeasureTreeNode(PeriodTypes.Week.GetDisplayName(), PeriodTypes.Week.ToString()),
                            new MeasureTreeNode(PeriodTypes.BiWeek.GetDisplayName().Replace(" ", SpecialSymbols.NBSP),
                                                PeriodTypes.BiWeek.ToString()),
                            new MeasureTreeNode(PeriodTypes.Custom.GetDisplayName().Replace(" ", SpecialSymbols.NBSP),
                                                PeriodTypes.Custom.ToString()),
                            new MeasureTreeNode(PeriodTypes.Month.GetDisplayName().Replace(" ", SpecialSymbols.NBSP),
                                                PeriodTypes.Month.ToString()),
                            new MeasureTreeNode(PeriodTypes.Range.GetDisplayName().Replace(" ", SpecialSymbols.NBSP),
                                                PeriodTypes.Range.ToString()),
                            new MeasureTreeNode(PeriodTypes.All.GetDisplayName().Replace(" ", SpecialSymbols.NBSP),
                                                PeriodTypes.All.ToString())
                        };
                default:
                    // Unknown views get null rather than an empty menu.
                    return null;
            }
        }

        public object GetMainMenu()
        {
            var menuGroups = new List<MainMenuGroup>();

            // A null result (no auth cookie, or a ticket without user data) skips the query, so
            // the method returns an empty list.
            var userPermissions = GetUserPermissionFromCookie();
            // Hidden groups and hidden items are dropped, an item stays only if its Permission is
            // in the user's list, and a group with no items left is left out: a group whose items
            // need 3 and 7, read by a user holding [3], shows one item.
            if (userPermissions != null)
                menuGroups.AddRange(from groupSetting in _mainMenuGroupSettings
                                    where !groupSetting.Hidden
                                    let items = groupSetting
                                        .Items
                                        .Where(itemSetting =>
                                               !itemSetting.Hidden && userPermissions.Contains(itemSetting.Permission))
                                        .Select(itemSetting =>
                                                new MainMenuItem {
                                                    Label = itemSetting.Label,
                                                    Link =
                                                        itemSetting.Link
                                                })
                                    where items.IsAny()
                                    select new MainMenuGroup {
                                        Title = groupSetting.Title,
                                        Items = items.ToArray()
                                    });
            return menuGroups;
        }

        /// <summary>
        /// Decrypts the forms-authentication cookie of the current request and reads the permission
        /// ids from the JSON in its UserData as DashboardsUserLoginData.
        /// </summary>
        private int[] GetUserPermissionFromCookie()
        {
            var authCookie = System.Web.HttpContext.Current.Request.Cookies[FormsAuthentication.FormsCookieName];
            if (authCookie != null)
            {
                var ticket = FormsAuthentication.Decrypt(authCookie.Value);
                if (ticket != null && !string.IsNullOrEmpty(ticket.UserData))
                {
                    var userData = ticket.UserData.DeserializeFromJson<DashboardsUserLoginData>();
                    return userData.Permissions;
                }
            }
            // Null, not an empty array, signals that no permissions could be read.
            return null;
        }
    }
}
