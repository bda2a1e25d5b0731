create table Artist (Id int identity primary key, Name nvarchar(100))
