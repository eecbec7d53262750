/*
 * Builds employee lookup records for the workflow layer by filtering the Employees table with a
 * caller-supplied predicate, then filling in readable names for contract, position, section,
 * department, level, division, cost center, nationality and foundation, in Arabic or English. The
 * single, list, grouped and paged readers all project rows in memory after AsEnumerable, so each
 * name lookup runs as its own query per employee. The paged reader then calls GetImagePathUser for
 * every record on the page. Other members look up a user's employee, rewrite an employee's
 * department, section and position with raw SQL, and push Firebase notifications to an employee's
 * registered devices.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using DAL.Workflow;
using SharedKernel.Global.Caching;
using BLL.Workflow._IAppServices;
using Models.Workflow.Extension;
using Models.Workflow.Enums;
using Models.Workflow.Login.Dto;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.Dtos;
using BLL.Workflow.Helper;
using BLL.Workflow.UserLogin;
using Models.Workflow.WFCommon.Dto;
using SharedKernel.Global.MessageBox;
using SharedKernel.Global.MessageBox.Enums;
using SharedKernel.Global.MessageBox.Factory;
using DAL.Workflow.ApplicationContext.Models;
using BLL.Workflow.Firebase;
using Models.Workflow.Firebase.Dto;
using Models.Workflow.Requests.Dto;
using Microsoft.AspNetCore.Hosting;
using DAL.RALLATOR.Models;
using Models.Workflow.BasicData.Dto;
using DAL.BasicData.Models.Dtos;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : WFCommonRequestFunctions, IWfCommonAppService
    {
        public EmployeeLookupDto GetEmployeeData(Expression<Func<Employee, bool>> predicate)
        {
            // Returns the first matching employee, or null when the predicate matches nothing. The
            // rows are read first, then projected in memory. Every name below is therefore fetched
            // by a separate query through dbContext for the one employee. Name and Arabic_Name are
            // prefixed with the code, so code 1024 with name "X" becomes "1024 - X".
            // HiringDateString and HiringDateHijri stay null when HiringDate is null, and
            // LocationCode falls back to 0. isFinancial reads the class member
            // securityUserEmployee, not a local list.
            return dbContext.Employees.Where(predicate).AsEnumerable().Select(x => new EmployeeLookupDto
            {
                EmployeeCode = x.EmployeeCode,
                Name = x.EmployeeCode + " - " + x.Name,
                Arabic_Name = x.EmployeeCode + " - " + x.ArabicName,
                HiringDate = x.HiringDate,
                HiringDateString = x.HiringDate?.ToString("dd/MM/yyyy"),
                HiringDateHijri = x.HiringDate == null ? null : x.HiringDate.GetValueOrDefault().ConvertDateToHijri(),
                LocationCode = x.LocationCode ?? 0,
                LevelCode = x.LevelCode,
                Email = x.Email,
                Mobile = x.Mobile,
                CostCenterCode = x.CostCenter,
                PositionCode = x.PositionCode,
                SectionCode = x.SectionCode,
                DepartmentCode = x.DepartmentCode,
                DivisionCode = x.DivisionCode,
                ContractCode = x.ContractCode,
                ContractDate = x.ContractDate,
                ContractExpireDate = x.ContractExpireDate,
                ContractName = dbContext.Contracts.Where(p => p.ContractCode == x.ContractCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                PositionName = dbContext.Positions.Where(p => p.PositionCode == x.PositionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                SectionName = dbContext.Sections.Where(p => p.SectionCode == x.SectionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                DepartmentName = dbContext.Departments.Where(p => p.DepartmentCode == x.DepartmentCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                LevelName = dbContext.Levels.Where(p => p.LevelCode == x.LevelCode).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),
                DivisionName = isArabicLanguage ? dbContext.Divisions.Where(p => p.DivisionCode == x.DivisionCode).FirstOrDefault()?.ArabicName : dbContext.Divisions.Where(p => p.DivisionCode == x.DivisionCode).FirstOrDefault()?.Name,
                CostCenterName = dbContext.CostCenters.Where(p => p.CostCenter1 == x.CostCenter).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),
                NationalityName = dbContext.Nationalities.Where(p => p.NationalityCode == x.NationalityCode).Select(p => AppConfiguration.CurrentLanguage == Models.Workflow.BasicData.Enums.eLanguage.Arabic ? p.Arabic_Name : p.Name).FirstOrDefault(),
                FoundationName = dbContext.Foundations.Where(z => z.FoundationCode == dbContext.Establishments.Where(y => y.EstablishmentCode == dbContext.EmployeeLaborOffices.Where(p => p.EmployeeCode == x.EmployeeCode)
                                                            .FirstOrDefault().EstablishmentCode).FirstOrDefault().FoundationCode)
                                                            .Select(p => AppConfiguration.CurrentLanguage == Models.Workflow.BasicData.Enums.eLanguage.Arabic ? p.Arabic_Name : p.Name).FirstOrDefault(),
                ResidenceNumber = dbContext.EmployeesExtend.FirstOrDefault(p => p.EmployeeExtendCode == x.EmployeeCode)?.ResidenceNumber,
                isFinancial = securityUserEmployee.Contains(x.EmployeeCode),
                EmployeeGuide = x.EmployeeGuide
            }).FirstOrDefault();
        }

        public EmployeeLookupDto GetEmployeeCodeByUserId(int userId)
        {
            // FirstOrDefault on an int projection yields 0 when no user has this id. The lookup
            // below then searches for employee code 0.
            int employeeCode = dbContext.Users.Where(x => x.UserId == userId).Select(x => x.EmployeeCode).FirstOrDefault();

            return GetEmployeeData(x => x.EmployeeCode == employeeCode);
        }

        public void UpdateEmployeeDepartmentSectionPosition(int? employeeCode, int? newDepartmentCode, int? newSectionCode, int? newPositionCode)
        {
            // Each code is written straight into the SQL text under the configured workflow
            // schema. When newSectionCode is null or 0, the section comes from a subquery joining
            // Positions to Sections for newPositionCode. For example, newSectionCode 5 yields
            // "SectionCode =5", while null yields the subquery. DepartmentCode uses the same rule
            // through Positions and Departments. PositionCode and EmployeeCode are written without
            // that fallback.
            string query = $"Update {AppConfiguration.WFSchemaName}.Employees set SectionCode ={((newSectionCode != null && newSectionCode != 0) ? newSectionCode.ToString() : "(SELECT        Sections.SectionCode FROM            Positions INNER JOIN                                 Sections ON Positions.SectionCode = Sections.SectionCode WHERE        (Positions.PositionCode = " + newPositionCode + "))")},DepartmentCode={((newDepartmentCode != null && newDepartmentCode != 0) ? newDepartmentCode.ToString() : "(SELECT        Departments.DepartmentCode FROM            Positions INNER JOIN           Departments ON Positions.DepartmentCode = Departments.DepartmentCode WHERE        (Positions.PositionCode = " + newPositionCode + "))")},PositionCode={newPositionCode} where EmployeeCode = {employeeCode}";
            // The statement runs directly and does not go through change tracking. Employee
            // entities already loaded in this context keep their old values.
            dbContext.ExecuteNonQuery(query);
        }

        public void SendNotificationToMobileDevice(NotifyMessage notifyMessage)
        {
            // Collects the Firebase token of every device registered to any user linked to this
            // employee code. An employee with several users or devices yields one entry per pair.
            List<FirebaseUserDeviceDto> tokenList = dbContext.Users.Where(x => x.EmployeeCode == notifyMessage.EmployeeCode)
                                                                .Join(dbContext.FirebaseUserDevices,
                                                                a => a.UserId,
                                                                f => f.UserId,
                                                                (a, f) => new FirebaseUserDeviceDto
                                                                {
                                                                    TokenID = f.DeviceFirbaseTokenId
                                                                }).ToList();

            // With no registered device nothing is sent, and the title is not even looked up.
            if (tokenList.Count > 0)
            {
                FirebaseAppService firebaseAppService = new FirebaseAppService();

                // The title row is matched by the integer value of the NotificationTitle enum.
                // Only its two name columns are copied into a new NotificationTitle object.
                NotificationTitle notificationTitle = dbContext.NotificationTitles.Where(x => x.NotificationTitleCode == (int)notifyMessage.NotificationTitle)
                                                                                  .Select(x => new NotificationTitle()
                                                                                  {
                                                                                      Name = x.Name,
                                                                                      Arabic_Name = x.Arabic_Name
                                                                                  })
                                                                                  .FirstOrDefault();

                // Sends one multicast message to all collected tokens with an empty topic. The
                // title language follows isArabicLanguage, and the text is passed through
                // unchanged.
                firebaseAppService.FCMSendNotificationMulticast(new FCMNotifyMessageDto()
                {
                    NotificationMessage = notifyMessage.NotificationText,
                    NotificationTitle = isArabicLanguage ? notificationTitle.Arabic_Name : notificationTitle.Name,
                    Topic = "",
                    ReceiverToken = tokenList
                });
            }
        }

        public string GetImagePathUser(string employeeExtendCode, Sexes? sex, out string profileImageName)
        {
            // The string code is converted with Convert.ToInt32 inside the query. The stored
            // profile image name of the matching extension row is returned through the out
            // parameter exactly as found, possibly null.
            string imagePath = dbContext.EmployeesExtend.Where(p => p.EmployeeExtendCode == Convert.ToInt32(employeeExtendCode)).Select(p => p.ProfileImageName).FirstOrDefault();
            profileImageName = imagePath;

            // A stored image name is joined to the first SharePoint settings row as MainPath +
            // EmployeeFolder + "/" + name. Without a stored name, a placeholder under the web root
            // is chosen by sex. Any value other than Male, null included, gets the female
            // placeholder.
            if (!string.IsNullOrEmpty(imagePath))
            {
                SharePointSettings sharePointSettings = dbBasicData.SharePointSetting.FirstOrDefault();

                return sharePointSettings.MainPath + sharePointSettings.EmployeeFolder + "/" + imagePath;
            }
            else if (sex == Sexes.Male)
                return hostingEnvironment.WebRootPath + "/Images/NoEmployeeImageMale.png";
            else
                return hostingEnvironment.WebRootPath + "/Images/NoEmployeeImageFeMale.png";
        }

        public List<EmployeeLookupDto> GetEmployees(Expression<Func<Employee, bool>> predicate)
        {
            // A fresh local list replaces the class member of the same name for this method. An
            // employee counts as financial when its code is in the list the security manager
            // returns for the current employee.
            List<int> securityUserEmployee = ISecurityManager.EmpData.EmployeeCode.SecurityUserEmployee(ISecurityManager).ToList();

            // These projections are only query definitions, and none runs here. Each one is
            // queried again for every employee during the in-memory projection below, with one
            // lookup per name.
            var contracts = dbContext.Contracts.Select(x => new
            {
                x.ContractCode,
                x.Name,
                x.ArabicName
            });

            var empPositions = dbContext.Positions.Select(x => new
            {
                x.PositionCode,
                x.Name,
                x.ArabicName
            });

            var empSections = dbContext.Sections.Select(x => new
            {
                x.SectionCode,
                x.Name,
                x.ArabicName
            });

            var empDepartments = dbContext.Departments.Select(x => new
            {
                x.DepartmentCode,
                x.Name,
                x.ArabicName
            });

            var levels = dbContext.Levels.Select(x => new
            {
                x.LevelCode,
                x.Name,
                x.Arabic_Name
            });

            var divisions = dbContext.Divisions.Select(x => new
            {
                x.DivisionCode,
                x.Name,
                x.ArabicName
            });

            var costCenters = dbContext.CostCenters.Select(x => new
            {
                x.CostCenter1,
                x.Name,
                x.Arabic_Name
            });

            var nationalities = dbContext.Nationalities.Select(x => new
            {
                x.NationalityCode,
                x.Name,
                x.Arabic_Name
            });

            var foundations = dbContext.Foundations.Select(x => new
            {
                x.FoundationCode,
                x.Name,
                x.Arabic_Name
            });

            var establishments = dbContext.Establishments.Select(x => new
            {
                x.EstablishmentCode,
                x.FoundationCode
            });

            var employeeLaborOffices = dbContext.EmployeeLaborOffices.Select(x => new
            {
                x.EmployeeCode,
                x.EstablishmentCode
            });

            var employeesExtend = dbContext.EmployeesExtend.Select(x => new
            {
                x.EmployeeExtendCode,
                x.ResidenceNumber
            });

            // The projection matches GetEmployeeData, except that it reads the local lookup
            // queries above. Every matching employee is returned, not just the first.
            var list = dbContext.Employees.Where(predicate).AsEnumerable().Select(x =>
            new EmployeeLookupDto
            {
                EmployeeCode = x.EmployeeCode,
                Name = x.EmployeeCode + " - " + x.Name,
                Arabic_Name = x.EmployeeCode + " - " + x.ArabicName,
                HiringDate = x.HiringDate,
                HiringDateString = x.HiringDate?.ToString("dd/MM/yyyy"),
                HiringDateHijri = x.HiringDate == null ? null : x.HiringDate.GetValueOrDefault().ConvertDateToHijri(),
                LocationCode = x.LocationCode.GetValueOrDefault(),
                LevelCode = x.LevelCode,
                Email = x.Email,
                Mobile = x.Mobile,
                CostCenterCode = x.CostCenter,
                PositionCode = x.PositionCode,
                SectionCode = x.SectionCode,
                DepartmentCode = x.DepartmentCode,
                DivisionCode = x.DivisionCode,
                ContractCode = x.ContractCode,
                ContractDate = x.ContractDate,
                ContractExpireDate = x.ContractExpireDate,
                ContractName = contracts.Where(p => p.ContractCode == x.ContractCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                PositionName = empPositions.Where(p => p.PositionCode == x.PositionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                SectionName = empSections.Where(p => p.SectionCode == x.SectionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                DepartmentName = empDepartments.Where(p => p.DepartmentCode == x.DepartmentCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                LevelName = levels.Where(p => p.LevelCode == x.LevelCode).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),
                DivisionName = isArabicLanguage ? divisions.Where(p => p.DivisionCode == x.DivisionCode).FirstOrDefault()?.ArabicName : divisions.Where(p => p.DivisionCode == x.DivisionCode).FirstOrDefault()?.Name,
                CostCenterName = costCenters.Where(p => p.CostCenter1 == x.CostCenter).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),
                NationalityName = nationalities.Where(p => p.NationalityCode == x.NationalityCode).Select(p => AppConfiguration.CurrentLanguage == Models.Workflow.BasicData.Enums.eLanguage.Arabic ? p.Arabic_Name : p.Name).FirstOrDefault(),
                FoundationName = foundations.Where(z => z.FoundationCode == establishments.Where(y => y.EstablishmentCode == employeeLaborOffices.Where(p => p.EmployeeCode == x.EmployeeCode)
                                                            .FirstOrDefault().EstablishmentCode).FirstOrDefault().FoundationCode)
                                                            .Select(p => AppConfiguration.CurrentLanguage == Models.Workflow.BasicData.Enums.eLanguage.Arabic ? p.Arabic_Name : p.Name).FirstOrDefault(),
                ResidenceNumber = employeesExtend.FirstOrDefault(p => p.EmployeeExtendCode == x.EmployeeCode)?.ResidenceNumber,
                isFinancial = securityUserEmployee.Contains(x.EmployeeCode),
                EmployeeGuide = x.EmployeeGuide
            });

            // Enumerating here runs the employee query and all the per-employee name lookups.
            return list.ToList();
        }

        public Dictionary<int, List<EmployeeLookupDto>> GetEmployeesIn(Expression<Func<Employee, bool>> predicate)
        {
            // Groups the filtered employees by code into a dictionary. Each value holds slim
            // records with just the code and the code-prefixed names. When codes are unique, each
            // list has exactly one entry.
            var list = dbContext.Employees.Where(predicate).GroupBy(x => x.EmployeeCode).ToDictionary(p => p.Key, t => t.Select(x => new EmployeeLookupDto
                    {
                        EmployeeCode = x.EmployeeCode,
                        Name = x.EmployeeCode + " - " + x.Name,
                        Arabic_Name = x.EmployeeCode + " - " + x.ArabicName
                    }).ToList());
            return list;
        }

        // if You Are FIlteirng By HiringDateString Don't Do This - >  "HiringDate cannot be null because it is DateTime"
        public PaginationResult<List<EmployeeLookupDto>> GetEmployeesWithPaging(Expression<Func<Employee, bool>> predicate, int pageIndex = 1, int pageSize = 10)
        {
            // The local financial list is built the same way as in GetEmployees and shadows the
            // class member.
            List<int> securityUserEmployee = ISecurityManager.EmpData.EmployeeCode.SecurityUserEmployee(ISecurityManager).ToList();

            // The count runs against the database over the whole filtered set before paging.
            // TotalCount below therefore holds a page count rather than a record count. For
            // example, 25 records with pageSize 10 give 2.5, rounded up to 3.
            int recordsCount = dbContext.Employees.Count(predicate);
            double pageCount = recordsCount / Convert.ToDouble(pageSize);
            int totalPageCount = (int)Math.Ceiling(pageCount);

            var contracts = dbContext.Contracts.Select(x => new
            {
                x.ContractCode,
                x.Name,
                x.ArabicName
            });

            var empPositions = dbContext.Positions.Select(x => new
            {
                x.PositionCode,
                x.Name,
                x.ArabicName
            });

            var empSections = dbContext.Sections.Select(x => new
            {
                x.SectionCode,
                x.Name,
                x.ArabicName
            });

            var empDepartments = dbContext.Departments.Select(x => new
            {
                x.DepartmentCode,
                x.Name,
                x.ArabicName
            });

            var levels = dbContext.Levels.Select(x => new
            {
                x.LevelCode,
                x.Name,
                x.Arabic_Name
            });

            var divisions = dbContext.Divisions.Select(x => new
            {
                x.DivisionCode,
                x.Name,
                x.ArabicName
            });

            // Unlike the other readers, only active cost centers are searched here. An employee on
            // an inactive cost center gets a null CostCenterName.
            var costCenters = dbContext.CostCenters.Where(x => x.Status == Models.Workflow.BasicData.Enums.eStatus.Active).Select(x => new
            {
                x.CostCenter1,
                x.Name,
                x.Arabic_Name
            });

            var nationalities = dbContext.Nationalities.Select(x => new
            {
                x.NationalityCode,
                x.Name,
                x.Arabic_Name
            });

            var foundations = dbContext.Foundations.Select(x => new
            {
                x.FoundationCode,
                x.Name,
                x.Arabic_Name
            });

            var establishments = dbContext.Establishments.Select(x => new
            {
                x.EstablishmentCode,
                x.FoundationCode
            });

            var employeeLaborOffices = dbContext.EmployeeLaborOffices.Select(x => new
            {
                x.EmployeeCode,
                x.EstablishmentCode
            });

            var employeesExtend = dbContext.EmployeesExtend.Select(x => new
            {
                x.EmployeeExtendCode,
                x.ResidenceNumber
            });

            // Rows are read from the database, and paging is then applied in memory. pageIndex is
            // 1-based, so pageIndex 3 with pageSize 10 skips 20 records and takes 10. Unlike
            // GetEmployees, Sex is copied here, and GetImagePathUser needs it below. A null
            // HiringDate gives the default date, so HiringDateString reads "01/01/0001".
            var employeesQuery = dbContext.Employees.Where(predicate).AsEnumerable().Select(x =>
            new EmployeeLookupDto
            {
                EmployeeCode = x.EmployeeCode,
                Name = x.EmployeeCode + " - " + x.Name,
                Arabic_Name = x.EmployeeCode + " - " + x.ArabicName,
                HiringDate = x.HiringDate,
                HiringDateString = x.HiringDate.GetValueOrDefault().ToString("dd/MM/yyyy"),
                HiringDateHijri = x.HiringDate == null ? null : x.HiringDate.GetValueOrDefault().ConvertDateToHijri(),
                LocationCode = x.LocationCode ?? 0,
                Sex = x.Sex,
                LevelCode = x.LevelCode,
                Email = x.Email,
                Mobile = x.Mobile,
                CostCenterCode = x.CostCenter,
                PositionCode = x.PositionCode,
                SectionCode = x.SectionCode,
                DepartmentCode = x.DepartmentCode,
                DivisionCode = x.DivisionCode,
                ContractCode = x.ContractCode,
                ContractDate = x.ContractDate,
                ContractExpireDate = x.ContractExpireDate,
                ContractName = contracts.Where(p => p.ContractCode == x.ContractCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                PositionName = empPositions.Where(p => p.PositionCode == x.PositionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                SectionName = empSections.Where(p => p.SectionCode == x.SectionCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                DepartmentName = empDepartments.Where(p => p.DepartmentCode == x.DepartmentCode).Select(p => isArabicLanguage ? p.ArabicName : p.Name).FirstOrDefault(),
                LevelName = levels.Where(p => p.LevelCode == x.LevelCode).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),
                DivisionName = isArabicLanguage ? divisions.Where(p => p.DivisionCode == x.DivisionCode).FirstOrDefault()?.ArabicName : divisions.Where(p => p.DivisionCode == x.DivisionCode).FirstOrDefault()?.Name,
                CostCenterName = costCenters.Where(p => p.CostCenter1 == x.CostCenter).Select(p => isArabicLanguage ? p.Arabic_Name : p.Name).FirstOrDefault(),
                NationalityName = nationalities.Where(p => p.NationalityCode == x.NationalityCode).Select(p => AppConfiguration.CurrentLanguage == Models.Workflow.BasicData.Enums.eLanguage.Arabic ? p.Arabic_Name : p.Name).FirstOrDefault(),
                FoundationName = foundations.Where(z => z.FoundationCode == establishments.Where(y => y.EstablishmentCode == employeeLaborOffices.Where(p => p.EmployeeCode == x.EmployeeCode)
                                                            .FirstOrDefault().EstablishmentCode).FirstOrDefault().FoundationCode)
                                                            .Select(p => AppConfiguration.CurrentLanguage == Models.Workflow.BasicData.Enums.eLanguage.Arabic ? p.Arabic_Name : p.Name).FirstOrDefault(),
                ResidenceNumber = employeesExtend.FirstOrDefault(p => p.EmployeeExtendCode == x.EmployeeCode)?.ResidenceNumber,
                isFinancial = securityUserEmployee.Contains(x.EmployeeCode),
                EmployeeGuide = x.EmployeeGuide
            }).Skip(((pageIndex - 1) * pageSize)).Take(pageSize);

            // Materializes only the requested page before image paths are resolved. Image lookups
            // therefore run once per returned record.
            List<EmployeeLookupDto> employeesList = employeesQuery.ToList();

            // Each record's ImagePath takes the resolved path, falling back to the stored profile
            // image name when the path is empty. Every call issues its own queries for the
            // extension row and, when a name exists, the SharePoint settings.
            employeesList.ForEach(x =>
            {
                string imagePath = GetImagePathUser(x.EmployeeCode.ToString(), x.Sex, out string profileImageName);
                // The ImagePath is set on the records already in employeesList. The returned list
                // carries these values.
                x.ImagePath = string.IsNullOrEmpty(imagePath) ? profileImageName : imagePath;
            });

            return new PaginationResult<List<EmployeeLookupDto>>()
            {
                Records = employeesList,
                TotalCount = totalPageCount
            };
        }

        // if You Are FIlteirng By HiringDateString Don't Do This - >  "HiringDate cannot be null because it is DateTime"
        public PaginationResult<List<EmployeeLookupDto>> GetEmployeesInWithPaging(Expression<Func<Employee, bool>> predicate, int pageIndex = 1, int pageSize = 10)
        {
            // The page count is worked out the same way as in GetEmployeesWithPaging, from a
            // database count of all filtered employees.
            int recordsCount = dbContext.Employees.Count(predicate);
            double pageCount = recordsCount / Convert.ToDouble(pageSize);
            int totalPageCount = (int)Math.Ceiling(pageCount);

            // The filtered rows are projected in memory and cut to the requested page. No name
            // lookups, Sex or image paths are filled here.
            var employees = dbContext.Employees.Where(predicate).AsEnumerable().Select(x =>
            new EmployeeLookupDto
            {
                EmployeeCode = x.EmployeeCode,
                Name = x.EmployeeCode + " - " + x.Name,
                Arabic_Name = x.EmployeeCode + " - " + x.ArabicName,
                HiringDate = x.HiringDate,
                HiringDateString = x.HiringDate.GetValueOrDefault().ToString("dd/MM/yyyy"),
                HiringDateHijri = x.HiringDate == null ? null : x.HiringDate.GetValueOrDefault().ConvertDateToHijri(),
                LocationCode = x.LocationCode.GetValueOrDefault(),
                LevelCode = x.LevelCode,
                Email = x.Email,
                Mobile = x.Mobile,
                CostCenterCode = x.CostCenter,
                PositionCode = x.PositionCode,
                SectionCode = x.SectionCode,
                DepartmentCode = x.DepartmentCode,
                DivisionCode = x.DivisionCode,
                ContractCode = x.ContractCode,
                ContractDate = x.ContractDate,
                ContractExpireDate = x.ContractExpireDate
            }).Skip(((pageIndex - 1) * pageSize)).Take(pageSize);

            // Groups the page by employee code and keeps only the code and the names. The names
            // already carry the "code - name" prefix from the projection above, so they are not
            // prefixed again.
            var list = employees.GroupBy(x => x.EmployeeCode).ToDictionary(p => p.Key, t => t.Select(x => new EmployeeLookupDto
            {
                EmployeeCode = x.EmployeeCode,
                Name = x.Name,
                Arabic_Name = x.Arabic_Name
            }).ToList());

            // Flattens the dictionary values back into one list, so callers get slim records
            // paired with the page count.
            return new PaginationResult<List<EmployeeLookupDto>>()
            {
                Records = list.Values.SelectMany(x => x).ToList(),
                TotalCount = totalPageCount
            };
        }
    }
}
