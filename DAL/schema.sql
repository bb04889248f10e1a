-- 数据库表：数据层 SQL 用到的表与字段（PostgreSQL）
create table if not exists BY_base (
    id serial primary key,
    end_url varchar(255),
    update_time timestamp,
    addtime timestamp,
    add_ip varchar(255),
    dig integer default 0,
    ClassId integer default 0,
    good integer default 0,
    comeTimes integer default 0,
    url varchar(255),
    title varchar(255),
    content text,
    keywords text,
    hei integer default 0,
    red integer default 0,
    strong integer default 0,
    up integer default 0
);

create table if not exists BY_Tag (
    id serial primary key,
    TagName varchar(255),
    tagCount integer default 0,
    AddTime timestamp
);

create table if not exists BY_sclass (
    ID integer primary key,
    sclass varchar(200),
    bclassid integer
);

create table if not exists BY_user (
    id integer primary key,
    user_name varchar(255),
    user_id varchar(255),
    user_passwords varchar(255),
    user_regtime timestamp,
    user_logintime timestamp,
    user_pic varchar(255),
    user_sex varchar(50)
);
